/*
 * Builds the page from its markup and makes the supplied view model its binding context.
 */
using DoceFinance.ViewModel.Unidades;

namespace DoceFinance.Pages.Dashboard.Unidade;

public partial class UnidadeDetailsPage : ContentPage
{
	public UnidadeDetailsPage(UnidadeDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
