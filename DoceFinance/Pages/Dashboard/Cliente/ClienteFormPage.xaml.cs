using DoceFinance.ViewModel.Cliente;

namespace DoceFinance.Pages.Dashboard.Cliente;

public partial class ClienteFormPage : ContentPage
{
	/// <summary>
	/// Builds the form from markup, then binds its controls to the supplied view model.
	/// </summary>
	public ClienteFormPage(ClienteFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
