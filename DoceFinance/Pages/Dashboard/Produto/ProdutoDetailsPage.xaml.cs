/*
 * Creates the page from markup and gives it the received view model as binding context.
 */
using DoceFinance.ViewModel.Produto;

namespace DoceFinance.Pages.Dashboard.Produto;

public partial class ProdutoDetailsPage : ContentPage
{
	public ProdutoDetailsPage(ProdutoDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
