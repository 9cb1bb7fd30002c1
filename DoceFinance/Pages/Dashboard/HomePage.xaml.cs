using DoceFinance.ViewModel;

namespace DoceFinance.Pages.Dashboard;

public partial class HomePage : ContentPage
{
	private readonly DashboardViewModel _viewModel;

	public HomePage(DashboardViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = _viewModel = viewModel;
	}

	/// <summary>
	/// The view model does not load its totals by itself, so each appearance loads it.
	/// </summary>
	protected override void OnAppearing()
	{
		base.OnAppearing();
		_viewModel.CarregarDashboardAsync();
	}
}
