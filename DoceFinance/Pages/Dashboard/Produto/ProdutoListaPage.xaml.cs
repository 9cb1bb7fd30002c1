using DoceFinance.ViewModel.Produto;

namespace DoceFinance.Pages.Dashboard.Produto;

public partial class ProdutoListaPage : ContentPage
{
	private readonly ProdutoListaViewModel _viewModel;

	public ProdutoListaPage(ProdutoListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = _viewModel = viewModel;
	}

	/// <summary>
	/// The view model does not load its list by itself, so each appearance loads it.
	/// </summary>
	protected override void OnAppearing()
	{
		base.OnAppearing();
		_viewModel.CarregarProdutosAsync();
	}
}
