using DoceFinance.ViewModel.Despesas;

namespace DoceFinance.Pages.Dashboard.Despesa;

public partial class DespesasListaPage : ContentPage
{
	public DespesasListaPage(DespesaListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
