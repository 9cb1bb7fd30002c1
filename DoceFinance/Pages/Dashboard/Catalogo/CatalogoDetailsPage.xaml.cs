/*
 * Detail page that binds its XAML to the CatalogoDetalheViewModel passed to its constructor.
 */
using DoceFinance.ViewModel.Catalogo;

namespace DoceFinance.Pages.Dashboard.Catalogo;

public partial class CatalogoDetailsPage : ContentPage
{
	public CatalogoDetailsPage(CatalogoDetalheViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
