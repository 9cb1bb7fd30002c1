using DoceFinance.ViewModel.Despesas;

namespace DoceFinance.Pages.Dashboard.Despesa;

public partial class DespesasListaPage : ContentPage
{
	private readonly DespesaListaViewModel _viewModel;

	public DespesasListaPage(DespesaListaViewModel viewModel)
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
		_viewModel.CarregarDespesasAsync();
	}
}
