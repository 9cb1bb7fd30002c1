/*
 * Sets up the app's dependency injection container, covering the database, helpers, shell, pages,
 * view models, repositories and services, and returns the collection so the call can be chained. A
 * SQLite context factory is registered first, and each repository registration builds its
 * repository around a context created from that factory. Pages, view models, repositories and
 * services are transient, so each request gets a new instance. The singleton InjectionService
 * gathers a fixed set of those transient services and view models once. After that first
 * resolution, everything it holds is shared for the app's lifetime.
 */
using CommunityToolkit.Maui;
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
using DoceFinance.Pages.ShellPages;
using DoceFinance.ViewHelpers;
using DoceFinance.ViewModel;
using DoceFinance.ViewModel.Autenticacao;
using DoceFinance.ViewModel.Calculadora;
using DoceFinance.ViewModel.Catalogo;
using DoceFinance.ViewModel.Cliente;
using DoceFinance.ViewModel.Despesas;
using DoceFinance.ViewModel.Ingrediente;
using DoceFinance.ViewModel.Licenca;
using DoceFinance.ViewModel.Login;
using DoceFinance.ViewModel.Producao;
using DoceFinance.ViewModel.Produto;
using DoceFinance.ViewModel.Receita;
using DoceFinance.ViewModel.Unidades;
using DoceFinance.ViewModel.Usuario;
using DoceFinance_Domain.Interfaces;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Repositorios;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.IService;
using DoceFinance_Service.Service;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using System;
using System.IO;
using System.Threading;

namespace DoceFinance.AppServices
{
    /// <summary>
    /// Static holder for the container setup extension method. It keeps no state of its own.
    /// </summary>
    public static class DI_Service
    {
        /// <summary>
        /// Extension method on IServiceCollection that returns the same collection, so it can be
        /// chained with other host setup calls. The configuration parameter is accepted but not
        /// read anywhere in the method body.
        /// </summary>
        public static IServiceCollection AddDependencyService(this IServiceCollection service, IConfiguration configuration)
        {
            // Places the database under the per-user local application data folder. Its exact
            // location depends on the platform the app runs on.
            var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
           
            // Path.Join only concatenates with a separator. For example, a folder of /data/app
            // gives /data/app/docefinance.db. It neither creates the folder nor the file.
            var dbPath = Path.Join(folderPath, "docefinance.db");
            // Registers IDbContextFactory<DoceContext>, and the Singleton argument makes the
            // factory and its options one shared instance. Contexts come from CreateDbContext, and
            // each call returns a new DoceContext.
            service.AddDbContextFactory<DoceContext>(
                   options =>
                   {
                       // Cache=Shared lets SQLite connections opened by this process share one
                       // cache. LogTo sends EF Core messages at Information level and above to the
                       // console, and these include the SQL commands it runs.
                       options.UseSqlite("Data Source=" + dbPath + ";Cache=Shared;")
                       .LogTo(Console.WriteLine, LogLevel.Information);
                   },
                        ServiceLifetime.Singleton);

            // Helpers
            service.AddMemoryCache();
            // Singleton, so its constructor runs once, on the first request, and its captured
            // dependencies are reused from then on. See the class below.
            service.AddSingleton<InjectionService>();
            // Singleton, so all consumers see the same helper instance. The preceding
            // AddMemoryCache call registers IMemoryCache, which this helper can take as a
            // dependency.
            service.AddSingleton<CacheServiceHelper>();
            // Transient, so every resolution gets a fresh CancellationTokenSource. Cancelling one
            // never affects another consumer's token.
            service.AddTransient<CancellationTokenSource>();

            // Coração da aplicação
            service.AddSingleton<App>();
            // Fully qualified to name the shell type in Pages.ShellPages. As a singleton, the same
            // shell instance is returned each time it is resolved.
            service.AddSingleton<DoceFinance.Pages.ShellPages.AppShell>();
            // Transient pages and view models are built anew on every resolution. Any state they
            // hold is not kept between navigations that resolve them again.
            service.AddTransient<MainPage>();

            // Paginas
            service.AddTransient<HomePage>();
            // Account-related pages. Each type listed must be constructible from registered
            // services, or resolving it throws at that moment rather than at startup.
            service.AddTransient<PerfilDetailPage>();
            service.AddTransient<RegistrarPage>();
            service.AddTransient<ConfiguracoesPage>();
            service.AddTransient<RecuperarContaPage>();
            service.AddTransient<VerificarCodigoPage>();

            // Feature pages come in list, form and detail groups for each area. Unidade has only
            // list and detail, and Licenca only form and list.
            service.AddTransient<CalculadoraPage>();
            service.AddTransient<CalculadoraListaPage>();
            service.AddTransient<CalculadoraDetailPage>();
            service.AddTransient<CatalogoFormPage>();
            service.AddTransient<CatalogoListaPage>();
            service.AddTransient<CatalogoDetailsPage>();
            service.AddTransient<ClienteFormPage>();
            service.AddTransient<ClienteListaPage>();
            service.AddTransient<ClienteDetailPage>();
            service.AddTransient<DespesasFormPage>();
            service.AddTransient<DespesasListaPage>();
            service.AddTransient<DespesasDetailsPage>();
            service.AddTransient<IngredientesFormPage>();
            service.AddTransient<IngredientesListaPage>();
            service.AddTransient<IngredienteDetailsPage>();
            service.AddTransient<LicencaFormPage>();
            service.AddTransient<LicencaListaPage>();
            service.AddTransient<ProducaoPage>();
            service.AddTransient<ProducaoListaPage>();
            service.AddTransient<ProducaoDetailPage>();
            service.AddTransient<ProdutoFormPage>();
            service.AddTransient<ProdutoListaPage>();
            service.AddTransient<ProdutoDetailsPage>();
            service.AddTransient<ReceitaFormPage>();
            service.AddTransient<ReceitaListaPage>();
            service.AddTransient<ReceitaDetailsPage>();
            service.AddTransient<UnidadeListaPage>();
            service.AddTransient<UnidadeDetailsPage>();

            // ViewModel
            service.AddTransient<LoginViewModel>();
            // Account and dashboard view models. UsuarioViewModel, LicencaFormViewModel,
            // RecuperarContaViewModel and VerificarCodigoViewModel are also captured by the
            // singleton InjectionService.
            service.AddTransient<DashboardViewModel>();
            service.AddTransient<RecuperarContaViewModel>();
            service.AddTransient<ConfiguracoesViewModel>();
            service.AddTransient<VerificarCodigoViewModel>();

            // Feature view models, grouped by area in the same order as the pages above.
            service.AddTransient<CalculadoraViewModel>();
            service.AddTransient<CalculadoraListaViewModel>();
            service.AddTransient<CalculadoraDetalheViewModel>();
            service.AddTransient<CatalogoFormViewModel>();
            service.AddTransient<CatalogoListaViewModel>();
            service.AddTransient<CatalogoDetalheViewModel>();
            service.AddTransient<ClienteFormViewModel>();
            service.AddTransient<ClienteListaViewModel>();
            service.AddTransient<ClienteDetalheViewModel>();
            service.AddTransient<DespesaFormViewModel>();
            service.AddTransient<DespesaListaViewModel>();
            service.AddTransient<DespesaDetalheViewModel>();
            service.AddTransient<IngredienteFormViewModel>();
            service.AddTransient<IngredienteListaViewModel>();
            service.AddTransient<IngredienteDetalheViewModel>();
            service.AddTransient<LicencaFormViewModel>();
            service.AddTransient<LicencaListaViewModel>();
            service.AddTransient<ProducaoViewModel>();
            service.AddTransient<ProducaoListaViewModel>();
            service.AddTransient<ProducaoDetalheViewModel>();
            service.AddTransient<ProdutoFormViewModel>();
            service.AddTransient<ProdutoListaViewModel>();
            service.AddTransient<ProdutoDetalheViewModel>();
            service.AddTransient<ReceitaFormViewModel>();
            service.AddTransient<ReceitaListaViewModel>();
            service.AddTransient<ReceitaDetalheViewModel>();
            service.AddTransient<UnidadeListaViewModel>();
            service.AddTransient<UnidadeDetalheViewModel>();
            service.AddTransient<UsuarioViewModel>();
            service.AddTransient<UsuarioPerfilViewModel>();

            // Unidade 
            service.AddTransient<IUnitOfWork, UnitOfWork>();
            // Each repository is built through a factory lambda rather than a type mapping. Every
            // resolution therefore creates a new DoceContext from the singleton factory and hands
            // that context itself to the repository, not the factory. Two repositories resolved
            // separately never share a context or its change tracking.
            service.AddTransient<ICalculoReceitaRPL>(sp => new CalculoReceitaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<ICatalogoReceitaRPL>(sp => new CatalogoReceitaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IClientesRPL>(sp => new ClientesRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IDespesasRPL>(sp => new DespesasRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IEmpresasRPL>(sp => new EmpresaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IIngredienteRPL>(sp => new IngredientesRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<ILoginRPL>(sp => new LoginRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<ILicencaRPL>(sp => new LicencaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IPrevisaoProducaoRPL>(sp => new PrevisaoProducaoRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IProdutoRPL>(sp => new ProdutoRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IReceitaRPL>(sp => new ReceitaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IUnidadeMedidasRPL>(sp => new UnidadeMedidaRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));
            service.AddTransient<IUsuarioRPL>(sp => new UsuarioRPL(sp.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext()));

            // Serviço
            service.AddTransient<ICalculadoraService, CalculadoraService>();
            service.AddTransient<ICatalogoReceitaService, CatalogoReceitaService>();
            service.AddTransient<IClienteService, ClienteService>();
            service.AddTransient<IDespesasService, DespesasService>();
            service.AddTransient<IEmpresaService, EmpresaService>();
            service.AddTransient<IIngredienteService, IngredienteService>();
            service.AddTransient<ILicencaService, LicencaService>();
            service.AddTransient<ILoginService, LoginService>();
            service.AddTransient<IProdutoService, ProdutoService>();
            service.AddTransient<IPrevisaoService, PrevisaoService>();
            service.AddTransient<IReceitaService, ReceitaService>();
            service.AddTransient<IUnidadeService, UnidadeService>();
            service.AddTransient<IUsuarioService, UsuarioService>();


            // Returns the same collection instance that was passed in, now carrying all the
            // registrations above.
            return service;
        }
    }

    /// <summary>
    /// Holds one resolved instance of each listed service and view model, exposed as public
    /// readonly fields. Because it is registered as a singleton, these transient dependencies are
    /// resolved once, on its first request, and then kept for the container's lifetime.
    /// </summary>
    public class InjectionService
    {
        /// <summary>
        /// Fields are readonly and only set in the constructor, so the set of held instances never
        /// changes after construction.
        /// </summary>
        public readonly CacheServiceHelper _cacheServiceHelper;
        public readonly UsuarioViewModel _usuarioViewModel;
        public readonly LicencaFormViewModel _licencaFormViewModel;
        public readonly RecuperarContaViewModel _recuperarContaViewModel;
        public readonly VerificarCodigoViewModel _verificarCodigoViewModel;
        public readonly ILoginService _loginService;
        public readonly IEmpresaService _empresaService;
        public readonly IUsuarioService _usuarioService;
        public readonly IReceitaService _receitaService;
        public readonly IClienteService _clienteService;
        public readonly IUnidadeService _unidadeService;
        public readonly ILicencaService _licencaService;
        public readonly IProdutoService _produtoService;
        public readonly IDespesasService _despesaService;
        /// <summary>
        /// Both _despesaService and _despesasService are typed IDespesasService. Since that service
        /// is transient, the two constructor parameters are resolved separately and receive two
        /// distinct instances.
        /// </summary>
        public readonly IDespesasService _despesasService;
        public readonly IPrevisaoService _previsaoService;
        public readonly IIngredienteService _ingredienteService;
        public readonly ICalculadoraService _calculadoraService;
        public readonly ICatalogoReceitaService _catalogoService;
        /// <summary>
        /// Every parameter must be resolvable from the registrations in AddDependencyService.
        /// Otherwise resolving this singleton throws at first use.
        /// </summary>
        public InjectionService(
        UsuarioViewModel usuarioViewModel,
        LicencaFormViewModel licencaFormViewModel,
        RecuperarContaViewModel recuperarContaViewModel,
        VerificarCodigoViewModel verificarCodigoViewModel,
        ILoginService loginService,
        IEmpresaService empresaService,
        IUsuarioService usuarioService,
        IReceitaService receitaService,
        IClienteService clienteService,
        IUnidadeService unidadeService,
        ILicencaService licencaService,
        IProdutoService produtoService,
        IDespesasService despesaService,
        IDespesasService despesasService,
        IPrevisaoService previsaoService,
        IIngredienteService ingredienteService,
        ICalculadoraService calculadoraService,
        ICatalogoReceitaService catalogoService,
        CacheServiceHelper cacheServiceHelper)
        {
            // Plain assignment of each parameter to its matching field; the constructor does no
            // other work.
            _usuarioViewModel = usuarioViewModel;
            _licencaFormViewModel = licencaFormViewModel;
            _recuperarContaViewModel = recuperarContaViewModel;
            _verificarCodigoViewModel = verificarCodigoViewModel;
            _loginService = loginService;
            _empresaService = empresaService;
            _usuarioService = usuarioService;
            _receitaService = receitaService;
            _clienteService = clienteService;
            _unidadeService = unidadeService;
            _licencaService = licencaService;
            _produtoService = produtoService;
            // These two assignments keep the separately resolved IDespesasService instances in
            // their own fields.
            _despesaService = despesaService;
            _despesasService = despesasService;
            _previsaoService = previsaoService;
            _ingredienteService = ingredienteService;
            _calculadoraService = calculadoraService;
            _catalogoService = catalogoService;
            _cacheServiceHelper = cacheServiceHelper;
        }
    }
}
