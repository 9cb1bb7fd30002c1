/*
 * Loads the page's markup, then binds it to the supplied view model.
 */
using DoceFinance.ViewModel.Producao;

namespace DoceFinance.Pages.Dashboard.Producao;

public partial class ProducaoPage : ContentPage
{
	public ProducaoPage(ProducaoViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
