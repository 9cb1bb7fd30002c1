/*
 * Binds the list page to its view model once, at construction; it sets up no reload on appearing.
 */
using DoceFinance.ViewModel.Unidades;

namespace DoceFinance.Pages.Dashboard.Unidade;

public partial class UnidadeListaPage : ContentPage
{
	public UnidadeListaPage(UnidadeListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
