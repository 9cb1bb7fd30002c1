using DoceFinance.ViewModel.Cliente;

namespace DoceFinance.Pages.Dashboard.Cliente;

public partial class ClienteDetailPage : ContentPage
{
	/// <summary>
	/// Creates the page from its markup and binds it to the view model it is given.
	/// </summary>
	public ClienteDetailPage(ClienteDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
