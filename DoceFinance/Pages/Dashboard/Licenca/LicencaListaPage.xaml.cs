using DoceFinance.ViewModel.Licenca;

namespace DoceFinance.Pages.Dashboard.Licenca;

public partial class LicencaListaPage : ContentPage
{
	public LicencaListaPage(LicencaListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// The view model's constructor does not load the list, so each appearance loads it.
	/// </summary>
	protected override async void OnAppearing()
	{
		base.OnAppearing();

		if (BindingContext is LicencaListaViewModel viewModel)
		{
			await viewModel.CarregarLicencasAsync();
		}
	}
}
