using DoceFinance.ViewModel.Produto;

namespace DoceFinance.Pages.Dashboard.Produto;

public partial class ProdutoListaPage : ContentPage
{
	public ProdutoListaPage(ProdutoListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
