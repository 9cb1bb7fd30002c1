using DoceFinance.ViewModel.Compras;
using DoceFinance.Views.Compras;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Handlers;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Alerts;
using DoceFinance.Views.TaskPlanner;
using DoceFinance.ViewModel.TaskPlanner;
using DoceFinance.Views.Contabilidade;
using DoceFinance.Views.Vendas;
using DoceFinance.ViewModel.Vendas;
using DoceFinance.ViewModel.Contabilidade;
using DoceFinance.Views.Producao;
using DoceFinance.ViewModel.Producao;
using UraniumUI;
using DoceFinance.Views.Marketing;
using DoceFinance.ViewModel.Marketing;
using DoceFinance.Views.Produto;
using DoceFinance.ViewModel.Produto;
using DoceFinance.Views.Gestao;
using DoceFinance.ViewModel.Gestao;
using Serilog;
using DoceFinance.ViewHelpers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.EntityFrameworkCore;
using DoceFinance_InfraData;
using System.Diagnostics;
using InputKit.Shared.Controls;
using DoceFinance.Views.Login;
using DoceFinance.ViewModel.Login;
using DoceFinance.Views.NotificacaoEvento;
using DoceFinance.ViewModel.NotificacaoEvento;
using DoceFinance.Modals.Produto;
using DoceFinance.Modals.Compras;
using System.Threading.Tasks;

namespace DoceFinance;

public static class MauiProgram
{

#if ANDROID
    private static void ConfigureNoUnderlineHandlers(IMauiHandlersCollection handlers)
    {
        handlers.AddHandler<Editor, EditorHandler>();
        EditorHandler.Mapper.AppendToMapping("NoUnderline", (handler, view) =>
        {
            handler.PlatformView.Background = null;
            handler.PlatformView.SetBackgroundColor(Android.Graphics.Color.Transparent);
        });

        handlers.AddHandler<Entry, EntryHandler>();
        EntryHandler.Mapper.AppendToMapping("NoUnderline", (handler, view) =>
        {
            // Android
            handler.PlatformView.Background = null;
            handler.PlatformView.SetBackgroundColor(Android.Graphics.Color.Transparent);
        });

        handlers.AddHandler<Picker, PickerHandler>();
        PickerHandler.Mapper.AppendToMapping("NoUnderline", (handler, view) =>
        {
            handler.PlatformView.Background = null;
            handler.PlatformView.SetBackgroundColor(Android.Graphics.Color.Transparent);
        });
    }
#endif


    public static MauiApp CreateMauiApp()
    {
        // Capturar exceções não tratadas do AppDomain
        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
        {
            if (e.ExceptionObject is Exception ex)
            {
                Log.Fatal(ex, "Unhandled exception (AppDomain)");
            }
            else
            {
                Log.Fatal("Unhandled exception object: {Obj}", e.ExceptionObject);
            }

            Log.CloseAndFlush();
        };

        // Capturar exceções de tasks em background não observadas
        TaskScheduler.UnobservedTaskException += (s, e) =>
        {
            Log.Error(e.Exception, "UnobservedTaskException");
            e.SetObserved();
        };


        // Ligação de services

        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiCommunityToolkit(options =>
            {
                options.SetPopupDefaults(
               new DefaultPopupSettings
               {
                   CanBeDismissedByTappingOutsideOfPopup = true,
                   BackgroundColor = Colors.Transparent
               });

                options.SetPopupOptionsDefaults(
                new DefaultPopupOptionsSettings
                {
                    CanBeDismissedByTappingOutsideOfPopup = true,
                    PageOverlayColor = Colors.Black.WithAlpha(0.5f),
                    Shadow = null,
                    Shape = null
                });
            })
           .RegisterCustomControls()
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                fonts.AddFont("SegoeUI-Semibold.ttf", "SegoeSemibold");
                fonts.AddFont("FluentSystemIcons-Regular.ttf", "FluentUI");
                fonts.AddMaterialIconFonts();
            })
            .ConfigureMauiHandlers(handlers =>
            {

#if ANDROID
                ConfigureNoUnderlineHandlers(handlers);
#endif
            })
            ;

        #region Producao
        builder.Services.AddSingleton<IProdRequisicaoProdViewModel, ProdRequisicaoProdViewModel>();
        builder.Services.AddSingleton<IProdRequisicaoProdMatPrimaViewModel, ProdRequisicaoProdMatPrimaViewModel>();

        builder.Services.AddSingleton<IOrdemProducaoViewModel, OrdemProducaoViewModel>();
        builder.Services.AddTransient<IPlaneamentoProducaoViewModel, PlaneamentoProducaoViewModel>();
        builder.Services.AddSingleton<IOrdemProducaoComponentesViewModel, OrdemProducaoComponentesViewModel>();
        builder.Services.AddSingleton<IOrdemProducaoSubempreitadaViewModel, OrdemProducaoSubempreitadaViewModel>();
        builder.Services.AddTransient<NovaOrdemProducaoModalPage>();
        builder.Services.AddTransient<ProdutoProduzirModalPage>();
        builder.Services.AddTransient<SubstituicaoComponenteModalPage>();
        builder.Services.AddSingleton<ImageDownloadUtilityProd>();
        #endregion

        #region Notificacao/Eventos
        builder.Services.AddTransient<NotificacaoEventoPage>();
        builder.Services.AddSingleton<NotificacaoEventoViewModel>();
        #endregion

        #region Taskplanner
        builder.Services.AddSingleton<TaskPlannerViewModel>();
        builder.Services.AddTransient<TaskPlannerPage>();

        builder.Services.AddSingleton<NovaTarefaViewModel>();
        builder.Services.AddTransient<NovaTarefaPage>();

        builder.Services.AddSingleton<TarefasViewModel>();
        builder.Services.AddTransient<TarefasPage>();

        builder.Services.AddSingleton<TarefaDetalhesViewModel>();
        builder.Services.AddTransient<TarefaDetalhesPage>();
        #endregion

        #region Analytics
        builder.Services.AddSingleton<AnalyticsPage>();
        builder.Services.AddSingleton<AnalyticsViewModel>();
        #endregion

        #region Compras
        builder.Services.AddSingleton<ComprasPage>();
        builder.Services.AddSingleton<ComprasViewModel>();

        builder.Services.AddSingleton<ComprasProdutoPage>();
        builder.Services.AddSingleton<ComprasProdutoViewModel>();

        builder.Services.AddSingleton<CondPagamentoFornecedorPage>();
        builder.Services.AddSingleton<CondPagamentoFornecedorViewModel>();

        builder.Services.AddSingleton<FornecedorPage>();
        builder.Services.AddSingleton<FornecedorViewModel>();
        builder.Services.AddTransient<NovoFornecedorPage>();
        builder.Services.AddTransient<NovoFornecedorViewModel>();
        builder.Services.AddSingleton<EditarFornecedorPage>();
        builder.Services.AddSingleton<EditarFornecedorViewModel>();
        builder.Services.AddTransient<DetalhesFornecedorPage>();
        builder.Services.AddTransient<DetalhesFornecedorViewModel>();

        builder.Services.AddSingleton<PedidoPage>();
        builder.Services.AddSingleton<PedidoViewModel>();
        builder.Services.AddTransient<DetalhesPedidoPage>(); // se for página nova, usar AddTransient
        builder.Services.AddTransient<DetalhesPedidoModalPage>(); // modal
        builder.Services.AddTransient<NovoPedidoPage>();        // cria instância nova por cada navegação

        builder.Services.AddSingleton<RequisicaoCompraPage>();
        builder.Services.AddSingleton<RequisicaoCompraViewModel>();
        builder.Services.AddTransient<DetalhesRequisicaoCompraModalPage>();

        builder.Services.AddSingleton<RecepcaoPage>();
        builder.Services.AddSingleton<RecepcaoViewModel>();
        builder.Services.AddTransient<DetalhesRecepcaoModalPage>();


        builder.Services.AddSingleton<CotacaoFornecedorPage>();
        builder.Services.AddSingleton<CotacaoFornecedorViewModel>();
        #endregion

        #region Contabilidade
        builder.Services.AddSingleton<ContabilidadePage>();
        builder.Services.AddSingleton<ContabilidadeViewModel>();

        builder.Services.AddSingleton<DocumentosFaturaPage>();
        builder.Services.AddSingleton<DocumentosFaturaViewModel>();
        builder.Services.AddTransient<DetalhesDocumentoFaturaModalPage>();

        builder.Services.AddSingleton<PlanoContasPage>();
        builder.Services.AddSingleton<PlanoContasViewModel>();
        builder.Services.AddTransient<PlanoContasDetalhesModalPage>();

        builder.Services.AddSingleton<ContaContabilidadePage>();
        builder.Services.AddSingleton<ContaContabilidadeViewModel>();


        #endregion

        #region Vendas
        builder.Services.AddSingleton<VendasPage>();
        builder.Services.AddSingleton<VendasViewModel>();

        builder.Services.AddSingleton<PedidosPage>();
        builder.Services.AddSingleton<PedidosViewModel>();
        builder.Services.AddTransient<DetalhesPedidoClienteModalPage>();
        builder.Services.AddTransient<PedidoClienteModalPage>();

        builder.Services.AddSingleton<GuiasMercadoriaPage>();
        builder.Services.AddSingleton<GuiasMercadoriaViewModel>();
        builder.Services.AddTransient<DetalhesGuiaModalPage>();

        builder.Services.AddSingleton<FaturacaoPage>();
        builder.Services.AddSingleton<FaturacaoViewModel>();
        builder.Services.AddTransient<DetalhesDocumentoVendasModalPage>();
        builder.Services.AddTransient<DocumentoVendasModalPage>();

        builder.Services.AddSingleton<NotasCreditoPage>();
        builder.Services.AddSingleton<NotasCreditoViewModel>();
        builder.Services.AddTransient<NotasCreditoModalPage>();

        builder.Services.AddSingleton<RecibosPage>();
        builder.Services.AddSingleton<RecibosViewModel>();
        builder.Services.AddTransient<ReciboModalPage>();

        builder.Services.AddSingleton<ClientePage>();
        builder.Services.AddSingleton<ClienteViewModel>();

        builder.Services.AddSingleton<CobrancasPage>();
        builder.Services.AddSingleton<CobrancasViewModel>();
        builder.Services.AddTransient<DocumentoNaoLiquidadoModalPage>();
        builder.Services.AddTransient<PessoasNaoLiquidadasModalPage>();

        builder.Services.AddSingleton<IntervencoesAssistenciaPage>();
        builder.Services.AddSingleton<IntervencoesAssistenciaViewModel>();

        builder.Services.AddSingleton<CalendarioEntregasPage>();
        builder.Services.AddSingleton<CalendarioEntregasViewModel>();
        #endregion

        #region Marketing
        builder.Services.AddSingleton<MarketingPage>();
        builder.Services.AddSingleton<MarketingViewModel>();
        builder.Services.AddSingleton<ViewModel.Marketing.IClientesViewModel, ViewModel.Marketing.ClientesViewModel>();


        #region Clientes
        builder.Services.AddSingleton<ClientesPage>();
        builder.Services.AddSingleton<ClientesViewModel>();
        builder.Services.AddTransient<NovoClientePage>();
        builder.Services.AddTransient<NovoClienteViewModel>();
        builder.Services.AddTransient<DetalhesClientePage>();
        builder.Services.AddTransient<DetalhesClienteViewModel>();

        builder.Services.AddSingleton<CanaisDigitaisPage>();
        builder.Services.AddSingleton<CanaisDigitaisViewModel>();

        builder.Services.AddSingleton<CondicoesPagamentoClientePage>();
        builder.Services.AddSingleton<CondicoesPagamentoClienteViewModel>();

        builder.Services.AddSingleton<MotivosPerdaClientesPage>();
        builder.Services.AddSingleton<MotivosPerdaClientesViewModel>();


        #endregion

        #region Campanhas

        builder.Services.AddSingleton<CampanhasPage>();
        builder.Services.AddSingleton<CampanhasViewModel>();

        builder.Services.AddSingleton<ConfiguracoesEmailsPage>();
        builder.Services.AddSingleton<ConfiguracoesEmailsViewModel>();

        builder.Services.AddSingleton<FluxoAutomacaoPage>();
        builder.Services.AddSingleton<FluxoAutomacaoViewModel>();

        builder.Services.AddSingleton<ListasMarketingPage>();
        builder.Services.AddSingleton<ListasMarketingViewModel>();

        builder.Services.AddSingleton<ModelosEmailPage>();
        builder.Services.AddSingleton<ModelosEmailViewModel>();
        #endregion
        #endregion

        #region Produtos
        builder.Services.AddSingleton<IProdutosViewModel, ProdutosViewModel>();
        builder.Services.AddSingleton<IListaMateriaPrimaProdutoViewModel, ListaMateriaPrimaProdutoViewModel>();

        builder.Services.AddSingleton<ListaPrecosPage>();
        builder.Services.AddSingleton<ListaPrecosViewModel>();

        builder.Services.AddSingleton<CondicoesComerciaisPage>();  
        builder.Services.AddSingleton<CondicoesComerciaisViewModel>();

        builder.Services.AddSingleton<CategoriasProdutosPage>();
        builder.Services.AddSingleton<CategoriasProdutosViewModel>();

        builder.Services.AddSingleton<ProdutosPage>();
        builder.Services.AddSingleton<ProdutosViewModel>();

        builder.Services.AddTransient<NovoProdutoPage>();
        builder.Services.AddTransient<NovoProdutoViewModel>();

        builder.Services.AddTransient<DetalhesProdutoPage>();
        builder.Services.AddTransient<DetalhesProdutoViewModel>();

        builder.Services.AddSingleton<ListaMateriaPrimaProdutoPage>();
        builder.Services.AddSingleton<ListaMateriaPrimaProdutoViewModel>();

        builder.Services.AddSingleton<OperacoesPage>();
        builder.Services.AddSingleton<OperacoesViewModel>();

        builder.Services.AddSingleton<UnidadesMedidaPage>();
        builder.Services.AddSingleton<UnidadesMedidaViewModel>();
        #endregion

        #region Gestao
        builder.Services.AddSingleton<CentroCustoViewModel>();
        builder.Services.AddSingleton<CentrosCustoPage>();

        builder.Services.AddSingleton<EntidadesViewModel>();
        builder.Services.AddSingleton<EntidadesPage>();

        builder.Services.AddTransient<NovaEntidadeViewModel>();
        builder.Services.AddTransient<NovaEntidadePage>();

        builder.Services.AddSingleton<EdtiarEntidadeViewModel>();
        builder.Services.AddSingleton<EdtiarEntidadePage>();

        builder.Services.AddSingleton<TipoEntidadeViewModel>();
        builder.Services.AddSingleton<TipoEntidadePage>();
        #endregion
        builder.Services.AddTransient<InputKit.Maui.MopupService.IPopupService, InputKit.Maui.MopupService.PopupService>();
        builder.Services.AddScoped<ImageUploadService>();

        #region Login
        builder.Services.AddTransient<LoginViewModel>();
        builder.Services.AddTransient<MainPage>();
        #endregion

        #region Config BD

        var connectionString = "Data Source=/storage/emulated/0/Android/data/com.doce.financei/files/faturas.db";

        builder.Services.AddDbContext<CeosApp>(options =>
        options.UseSqlite(connectionString));


        #region Logging & Debug
        builder.Logging.ClearProviders();
        builder.Logging.AddDebug();
        builder.Services.AddLogging(configure => configure.AddSerilog());
        #endregion

        builder.Services.AddSingleton<ISqlConnectionFactory>(_ => new SqlConnectionFactory(connectionString));

        // Registo do UnitOfWork
        builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();

        // Caching
        builder.Services.AddMemoryCache();
        builder.Services.AddSingleton<ICacheService, CacheService>();
        #endregion

        var app = builder.Build();
        return app;
    }
}
