/*
 * Checks that every page the app registers resolves from its service container, and that Shell
 * routing reaches each module's list item and every relative form or detail route under it. Both
 * tests first log in with a freshly registered account. They share the App collection's fixture
 * and its single shell, so xUnit runs them one at a time against the same app.
 */
using DoceFinance.AppServices;
using DoceFinance.Pages.Dashboard;
using DoceFinance.Pages.ShellPages;
using DoceFinance.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DoceFinance.Tests;

[Collection("App")]
public class NavigationTests(AppFixture app)
{
    // Each shell item with the relative routes its view model navigates to.
    static readonly (string Item, string[] Rotas)[] Modulos =
    [
        ("PerfilDetailPage", []),
        ("CalculadoraListaPage", ["CalculadoraPage", "CalculadoraDetailPage"]),
        ("CatalogoListaPage", ["CatalogoFormPage", "CatalogoDetailsPage"]),
        ("ClienteListaPage", ["ClienteFormPage", "ClienteDetailPage"]),
        ("DespesasListaPage", ["DespesasFormPage", "DespesasDetailsPage"]),
        ("IngredientesListaPage", ["IngredientesFormPage", "IngredienteDetailsPage"]),
        ("LicencaListaPage", ["LicencaFormPage"]),
        ("ProducaoListaPage", ["ProducaoPage", "ProducaoDetailPage"]),
        ("ProdutoListaPage", ["ProdutoFormPage", "ProdutoDetailsPage"]),
        ("ReceitaListaPage", ["ReceitaFormPage", "ReceitaDetailsPage"]),
        ("UnidadeListaPage", ["UnidadeDetailsPage"]),
    ];

    [Fact]
    public async Task EveryPageThatDIServicesRegisters_IsCreatedFromTheAppsServices()
    {
        // As in the app, the pages come after a login: their view models load the company's data.
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);
        // The page types come from the descriptors AddDependencyService adds to an empty
        // collection, which is never built, so its argument is passed as null.
        var pageTypes = new ServiceCollection().AddDependencyService(null!)
            .Select(d => d.ServiceType).Where(t => t.IsAssignableTo(typeof(Page))).ToList();

        // The lower bound keeps the loop from passing on an empty or partial registration list.
        Assert.True(pageTypes.Count > 30);
        foreach (var type in pageTypes)
            Assert.IsAssignableFrom(type, app.Services.GetRequiredService(type));
    }

    [Fact]
    public async Task AfterLogin_TheShellShowsHome_AndReachesEveryListFormAndDetailRoute()
    {
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);

        // The shell is one instance for the app's life, so it shows the item a previous login left.
        Assert.IsType<AppShell>(Ui.MainPage);
        // Going to the absolute HomePage route first makes the start independent of whichever item
        // was left showing.
        await Shell.Current.GoToAsync("//HomePage");
        Assert.IsType<DashboardViewModel>(Assert.IsType<HomePage>(Ui.CurrentPage).BindingContext);

        // Each list item is reached by an absolute route, replacing the current shell item.
        foreach (var (item, rotas) in Modulos)
        {
            await Shell.Current.GoToAsync($"//{item}");
            Assert.Equal(item, Ui.CurrentPage.GetType().Name);
            foreach (var rota in rotas)
            {
                // Each relative route is pushed onto the item's stack and popped with "..", so the
                // list page must be current again before the next route.
                await Shell.Current.GoToAsync(rota);
                Assert.Equal(rota, Ui.CurrentPage.GetType().Name);
                await Shell.Current.GoToAsync("..");
                Assert.Equal(item, Ui.CurrentPage.GetType().Name);
            }
        }
        // After the whole tour, no popup may still be open.
        Assert.Null(Ui.OpenPopup);
        // Leaves the shared shell on HomePage for whichever test runs next.
        await Shell.Current.GoToAsync("//HomePage");
    }
}
