/*
 * Loads the page's markup and makes the view model passed in its binding context.
 */
using DoceFinance.ViewModel.Autenticacao;

namespace DoceFinance.Pages.Account;

public partial class RecuperarContaPage : ContentPage
{
	public RecuperarContaPage(RecuperarContaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
