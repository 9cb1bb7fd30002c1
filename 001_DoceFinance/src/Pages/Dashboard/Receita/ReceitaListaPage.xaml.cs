using DoceFinance.ViewModel.Receita;

namespace DoceFinance.Pages.Dashboard.Receita;

public partial class ReceitaListaPage : ContentPage
{
	public ReceitaListaPage(ReceitaListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
