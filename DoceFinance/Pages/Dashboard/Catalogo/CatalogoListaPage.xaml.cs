using DoceFinance.ViewModel.Catalogo;

namespace DoceFinance.Pages.Dashboard.Catalogo;

public partial class CatalogoListaPage : ContentPage
{
	private readonly CatalogoListaViewModel _viewModel;

	public CatalogoListaPage(CatalogoListaViewModel viewModel)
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
		_viewModel.CarregarCatalogosAsync();
	}
}
