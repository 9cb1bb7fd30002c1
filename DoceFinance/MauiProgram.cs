using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Handlers;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Alerts;
using DoceFinance.ViewModel.Producao;
using UraniumUI;
using DoceFinance.ViewModel.Produto;
using Serilog;
using DoceFinance.ViewHelpers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.EntityFrameworkCore;
using DoceFinance_InfraData.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Seeders;
using DoceFinance.AppServices;
using System.Diagnostics;
using DoceFinance.ViewModel.Login;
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

        #region Login
        builder.Services.AddTransient<LoginViewModel>();
        builder.Services.AddTransient<MainPage>();
        #endregion

        #region Config BD

        #region Logging & Debug
        builder.Logging.ClearProviders();
        builder.Logging.AddDebug();
        builder.Services.AddLogging(configure => configure.AddSerilog());
        #endregion

        // Registo do UnitOfWork
        builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();

        // Caching
        builder.Services.AddMemoryCache();
        #endregion

        builder.Services.AddDependencyService(builder.Configuration);

        var app = builder.Build();

        // Cria a base de dados e as unidades de medida
        using (var context = app.Services.GetRequiredService<IDbContextFactory<DoceContext>>().CreateDbContext())
        {
            context.Database.Migrate();
            UnidadeMedidaSeeder.Seed(context);
        }

        return app;
    }
}
