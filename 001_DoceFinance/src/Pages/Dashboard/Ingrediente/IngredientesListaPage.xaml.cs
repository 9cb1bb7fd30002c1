using DoceFinance.ViewModel.Ingrediente;

namespace DoceFinance.Pages.Dashboard.Ingrediente;

public partial class IngredientesListaPage : ContentPage
{
	public IngredientesListaPage(IngredienteListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
