/*
 * Creates the form from markup, then binds it to the view model the constructor receives.
 */
using DoceFinance.ViewModel.Receita;

namespace DoceFinance.Pages.Dashboard.Receita;

public partial class ReceitaFormPage : ContentPage
{
	public ReceitaFormPage(ReceitaFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
