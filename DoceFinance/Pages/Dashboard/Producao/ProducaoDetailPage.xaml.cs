/*
 * Builds the page from markup and binds it to the view model the constructor receives.
 */
using DoceFinance.ViewModel.Producao;

namespace DoceFinance.Pages.Dashboard.Producao;

public partial class ProducaoDetailPage : ContentPage
{
	public ProducaoDetailPage(ProducaoDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
