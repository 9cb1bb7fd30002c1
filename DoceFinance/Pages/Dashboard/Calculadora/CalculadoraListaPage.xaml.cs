using DoceFinance.ViewModel.Calculadora;

namespace DoceFinance.Pages.Dashboard.Calculadora;

public partial class CalculadoraListaPage : ContentPage
{
	private readonly CalculadoraListaViewModel _viewModel;

	public CalculadoraListaPage(CalculadoraListaViewModel viewModel)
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
		_viewModel.CarregarCalculosAsync();
	}
}
