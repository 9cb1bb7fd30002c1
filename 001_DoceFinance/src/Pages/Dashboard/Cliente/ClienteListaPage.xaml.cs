using DoceFinance.ViewModel.Cliente;

namespace DoceFinance.Pages.Dashboard.Cliente;

public partial class ClienteListaPage : ContentPage
{
	public ClienteListaPage(ClienteListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
