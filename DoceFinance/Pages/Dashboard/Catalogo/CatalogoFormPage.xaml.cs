using DoceFinance.ViewModel.Catalogo;

namespace DoceFinance.Pages.Dashboard.Catalogo;

public partial class CatalogoFormPage : ContentPage
{
	/// <summary>
	/// Loads the form's markup and sets the view model passed in as its binding context.
	/// </summary>
	public CatalogoFormPage(CatalogoFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
