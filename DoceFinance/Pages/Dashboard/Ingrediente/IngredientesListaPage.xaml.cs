using DoceFinance.ViewModel.Ingrediente;

namespace DoceFinance.Pages.Dashboard.Ingrediente;

public partial class IngredientesListaPage : ContentPage
{
	private readonly IngredienteListaViewModel _viewModel;

	public IngredientesListaPage(IngredienteListaViewModel viewModel)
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
		_viewModel.CarregarIngredienteAsync();
	}
}
