/*
 * Builds the form's controls from markup and binds them to the view model passed in.
 */
using DoceFinance.ViewModel.Produto;

namespace DoceFinance.Pages.Dashboard.Produto;

public partial class ProdutoFormPage : ContentPage
{
	public ProdutoFormPage(ProdutoFormViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
