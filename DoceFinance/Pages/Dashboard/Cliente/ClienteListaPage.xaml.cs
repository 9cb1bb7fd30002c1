using DoceFinance.ViewModel.Cliente;

namespace DoceFinance.Pages.Dashboard.Cliente;

public partial class ClienteListaPage : ContentPage
{
	private readonly ClienteListaViewModel _viewModel;

	public ClienteListaPage(ClienteListaViewModel viewModel)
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
		_viewModel.CarregarClienteAsync();
	}
}
