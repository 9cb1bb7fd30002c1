using DoceFinance.ViewModel.Producao;

namespace DoceFinance.Pages.Dashboard.Producao;

public partial class ProducaoListaPage : ContentPage
{
	private readonly ProducaoListaViewModel _viewModel;

	public ProducaoListaPage(ProducaoListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = _viewModel = viewModel;
	}

	/// <summary>
	/// The view model does not load its list by itself, so each appearance loads it.
	/// </summary>
	protected override async void OnAppearing()
	{
		base.OnAppearing();
		await _viewModel.CarregarPrevisaoAsync();
	}
}
