/*
 * Builds the page from its markup, then binds it to the view model it receives.
 */
using DoceFinance.ViewModel;

namespace DoceFinance.Pages.Account;

public partial class ConfiguracoesPage : ContentPage
{
	public ConfiguracoesPage(ConfiguracoesViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
