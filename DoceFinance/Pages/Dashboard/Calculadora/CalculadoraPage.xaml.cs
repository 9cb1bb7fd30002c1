using DoceFinance.ViewModel.Calculadora;

namespace DoceFinance.Pages.Dashboard.Calculadora;

public partial class CalculadoraPage : ContentPage
{
	/// <summary>
	/// Builds the controls from markup, then gives them the received view model as binding context.
	/// </summary>
	public CalculadoraPage(CalculadoraViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
