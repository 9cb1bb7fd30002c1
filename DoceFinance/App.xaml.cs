/*
 * Builds each app window from the dependency-injection container: the constructor keeps the
 * provider, and CreateWindow resolves MainPage and wraps it in a NavigationPage.
 */
namespace DoceFinance;

public partial class App : Application
{
    private readonly IServiceProvider _serviceProvider;

    public App(IServiceProvider serviceProvider)
    {
        InitializeComponent();

        _serviceProvider = serviceProvider;
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {

        var loginPage = _serviceProvider.GetRequiredService<MainPage>();
        var navPage = new NavigationPage(loginPage);

        return new Window(navPage);
    }
}
