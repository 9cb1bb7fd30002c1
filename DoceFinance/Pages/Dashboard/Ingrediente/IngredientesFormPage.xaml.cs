/*
 * Creates the form's controls from markup, then binds them to the view model it receives.
 */
using DoceFinance.ViewModel.Ingrediente;

namespace DoceFinance.Pages.Dashboard.Ingrediente;

public partial class IngredientesFormPage : ContentPage
{
	public IngredientesFormPage(IngredienteFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
