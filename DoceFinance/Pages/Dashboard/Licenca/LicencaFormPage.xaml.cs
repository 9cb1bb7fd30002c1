/*
 * Loads the form from its markup and sets the given view model as its binding context.
 */
using DoceFinance.ViewModel.Licenca;

namespace DoceFinance.Pages.Dashboard.Licenca;

public partial class LicencaFormPage : ContentPage
{
	public LicencaFormPage(LicencaFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
