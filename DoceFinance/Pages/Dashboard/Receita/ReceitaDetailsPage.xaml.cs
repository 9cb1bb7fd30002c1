/*
 * Loads the page's markup and sets the view model it is given as binding context.
 */
using DoceFinance.ViewModel.Receita;

namespace DoceFinance.Pages.Dashboard.Receita;

public partial class ReceitaDetailsPage : ContentPage
{
	public ReceitaDetailsPage(ReceitaDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
