using DoceFinance.ViewModel;

namespace DoceFinance.Pages.Dashboard;

public partial class HomePage : ContentPage
{
	public HomePage(DashboardViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
