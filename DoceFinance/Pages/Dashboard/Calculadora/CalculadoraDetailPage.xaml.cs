/*
 * Creates the page's controls from markup and binds them to the supplied view model.
 */
using DoceFinance.ViewModel.Calculadora;

namespace DoceFinance.Pages.Dashboard.Calculadora;

public partial class CalculadoraDetailPage : ContentPage
{
	public CalculadoraDetailPage(CalculadoraDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
