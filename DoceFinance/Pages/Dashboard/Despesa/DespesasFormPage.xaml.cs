/*
 * Loads the form's controls and makes the received view model their binding context.
 */
using DoceFinance.ViewModel.Despesas;

namespace DoceFinance.Pages.Dashboard.Despesa;

public partial class DespesasFormPage : ContentPage
{
	public DespesasFormPage(DespesaFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
