/*
 * Page that binds its XAML to the UsuarioPerfilViewModel passed to its constructor.
 */
using DoceFinance.ViewModel.Usuario;

namespace DoceFinance.Pages.Account;

public partial class PerfilDetailPage : ContentPage
{
	public PerfilDetailPage(UsuarioPerfilViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
    }
}
