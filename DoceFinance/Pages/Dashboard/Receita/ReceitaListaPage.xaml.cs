using DoceFinance.ViewModel.Receita;

namespace DoceFinance.Pages.Dashboard.Receita;

public partial class ReceitaListaPage : ContentPage
{
	private readonly ReceitaListaViewModel _viewModel;

	public ReceitaListaPage(ReceitaListaViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = _viewModel = viewModel;
	}

	/// <summary>
	/// The view model does not load its list by itself, so each appearance loads it.
	/// </summary>
	protected override void OnAppearing()
	{
		base.OnAppearing();
		_viewModel.CarregarReceitaAsync();
	}
}
