/*
 * Builds the page from markup and binds every control to the view model passed to the constructor.
 */
using DoceFinance.ViewModel.Ingrediente;

namespace DoceFinance.Pages.Dashboard.Ingrediente;

public partial class IngredienteDetailsPage : ContentPage
{
	public IngredienteDetailsPage(IngredienteDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
