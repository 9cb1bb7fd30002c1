/*
 * Sets up the shell's navigation so that pages are built by the dependency-injection container,
 * since none of them has a parameterless constructor. The named shell contents declared in markup
 * get templates that resolve their page on demand. Each detail and form page is registered as a
 * route under its class name, with a factory of the same page type. View models navigate with
 * those names and pass query parameters, as CalculadoraViewModel does when it opens
 * ProdutoFormPage.
 */
using DoceFinance.AppServices;
using DoceFinance.Pages.Account;
using DoceFinance.Pages.Dashboard;
using DoceFinance.Pages.Dashboard.Calculadora;
using DoceFinance.Pages.Dashboard.Catalogo;
using DoceFinance.Pages.Dashboard.Cliente;
using DoceFinance.Pages.Dashboard.Despesa;
using DoceFinance.Pages.Dashboard.Ingrediente;
using DoceFinance.Pages.Dashboard.Licenca;
using DoceFinance.Pages.Dashboard.Producao;
using DoceFinance.Pages.Dashboard.Produto;
using DoceFinance.Pages.Dashboard.Receita;
using DoceFinance.Pages.Dashboard.Unidade;
using Microsoft.Extensions.DependencyInjection;

namespace DoceFinance.Pages.ShellPages;

public partial class AppShell : Shell
{
    /// <summary>
    /// Read by the templates below each time they build a page, so it has to be assigned before any
    /// template runs.
    /// </summary>
    private readonly IServiceProvider _services;

    /// <summary>
    /// The pages take their view models in their constructors, so every shell item and every
    /// relative route creates its page through the service container.
    /// </summary>
    public AppShell(IServiceProvider services)
    {
        InitializeComponent();
        _services = services;

        // These are templates rather than page instances, so a page and its view model are
        // resolved only when the shell first needs that item.
        HomePageContent.ContentTemplate = PaginaDoContainer<HomePage>();
        PerfilDetailPageContent.ContentTemplate = PaginaDoContainer<PerfilDetailPage>();
        CalculadoraListaPageContent.ContentTemplate = PaginaDoContainer<CalculadoraListaPage>();
        CatalogoListaPageContent.ContentTemplate = PaginaDoContainer<CatalogoListaPage>();
        ClienteListaPageContent.ContentTemplate = PaginaDoContainer<ClienteListaPage>();
        DespesasListaPageContent.ContentTemplate = PaginaDoContainer<DespesasListaPage>();
        IngredientesListaPageContent.ContentTemplate = PaginaDoContainer<IngredientesListaPage>();
        LicencaListaPageContent.ContentTemplate = PaginaDoContainer<LicencaListaPage>();
        ProducaoListaPageContent.ContentTemplate = PaginaDoContainer<ProducaoListaPage>();
        ProdutoListaPageContent.ContentTemplate = PaginaDoContainer<ProdutoListaPage>();
        ReceitaListaPageContent.ContentTemplate = PaginaDoContainer<ReceitaListaPage>();
        UnidadeListaPageContent.ContentTemplate = PaginaDoContainer<UnidadeListaPage>();

        // Route names are the page class names, which view models pass to Shell.Current.GoToAsync.
        // Shell hands any query string to the page's binding context when that context implements
        // IQueryAttributable, which is how ReceitaFormViewModel receives "id".
        Routing.RegisterRoute(nameof(CalculadoraPage), new DIPageRouteFactory<CalculadoraPage>());
        Routing.RegisterRoute(nameof(CalculadoraDetailPage), new DIPageRouteFactory<CalculadoraDetailPage>());
        Routing.RegisterRoute(nameof(CatalogoFormPage), new DIPageRouteFactory<CatalogoFormPage>());
        Routing.RegisterRoute(nameof(CatalogoDetailsPage), new DIPageRouteFactory<CatalogoDetailsPage>());
        Routing.RegisterRoute(nameof(ClienteFormPage), new DIPageRouteFactory<ClienteFormPage>());
        Routing.RegisterRoute(nameof(ClienteDetailPage), new DIPageRouteFactory<ClienteDetailPage>());
        Routing.RegisterRoute(nameof(DespesasFormPage), new DIPageRouteFactory<DespesasFormPage>());
        Routing.RegisterRoute(nameof(DespesasDetailsPage), new DIPageRouteFactory<DespesasDetailsPage>());
        Routing.RegisterRoute(nameof(IngredientesFormPage), new DIPageRouteFactory<IngredientesFormPage>());
        Routing.RegisterRoute(nameof(IngredienteDetailsPage), new DIPageRouteFactory<IngredienteDetailsPage>());
        Routing.RegisterRoute(nameof(LicencaFormPage), new DIPageRouteFactory<LicencaFormPage>());
        Routing.RegisterRoute(nameof(ProducaoPage), new DIPageRouteFactory<ProducaoPage>());
        Routing.RegisterRoute(nameof(ProducaoDetailPage), new DIPageRouteFactory<ProducaoDetailPage>());
        Routing.RegisterRoute(nameof(ProdutoFormPage), new DIPageRouteFactory<ProdutoFormPage>());
        Routing.RegisterRoute(nameof(ProdutoDetailsPage), new DIPageRouteFactory<ProdutoDetailsPage>());
        Routing.RegisterRoute(nameof(ReceitaFormPage), new DIPageRouteFactory<ReceitaFormPage>());
        Routing.RegisterRoute(nameof(ReceitaDetailsPage), new DIPageRouteFactory<ReceitaDetailsPage>());
        Routing.RegisterRoute(nameof(UnidadeDetailsPage), new DIPageRouteFactory<UnidadeDetailsPage>());
    }

    private DataTemplate PaginaDoContainer<TPage>() where TPage : Page
    {
        // GetRequiredService throws when the page type is not registered, so a missing
        // registration fails when the item is first shown, not at startup. Whether each call
        // yields a new page depends on that registration's lifetime.
        return new DataTemplate(() => _services.GetRequiredService<TPage>());
    }
}
