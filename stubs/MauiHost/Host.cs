// Stand-in for the platform head (what Android's MauiApplication and activity do): sets the
// dispatcher, hands Essentials the host's stand-ins, builds the app and opens its window.
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace MauiHost;

public sealed record HostedApp(MauiApp MauiApp, Application App, Window Window);

public static class Host
{
    public static HostShare Share { get; } = new();
    public static HostHapticFeedback HapticFeedback { get; } = new();
    public static HostLauncher Launcher { get; } = new();

    /// <summary>Starts the DoceFinance app.</summary>
    public static HostedApp Start() => Start(DoceFinance.MauiProgram.CreateMauiApp);

    /// <summary>Starts the app that createMauiApp builds and opens its window.</summary>
    public static HostedApp Start(Func<MauiApp> createMauiApp)
    {
        DispatcherProvider.SetCurrent(new HostDispatcherProvider());
        SetInternal(typeof(Preferences), "SetDefault", new HostPreferences());
        SetInternal(typeof(Connectivity), "SetCurrent", new HostConnectivity());
        SetInternal(typeof(FileSystem), "SetCurrent", new HostFileSystem());
        SetInternal(typeof(FilePicker), "SetDefault", new HostFilePicker());
        SetInternal(typeof(Microsoft.Maui.ApplicationModel.DataTransfer.Share), "SetDefault", Share);
        SetInternal(typeof(Microsoft.Maui.Devices.HapticFeedback), "SetDefault", HapticFeedback);
        SetInternal(typeof(Microsoft.Maui.ApplicationModel.Launcher), "SetDefault", Launcher);
        // On a device the app data folder exists before the app starts.
        _ = FileSystem.AppDataDirectory;

        // Each start is a fresh app process: no routes are registered yet.
        typeof(Routing).GetMethod("Clear", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, null);

        var mauiApp = createMauiApp();
        var mauiContext = new MauiContext(mauiApp.Services);
        var app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        app.Handler = new HostHandler(mauiContext);
        var window = (Window)((IApplication)app).CreateWindow(new ActivationState(mauiContext));
        window.Handler = new HostHandler(mauiContext);
        ((IWindow)window).Created();
        ((IWindow)window).Activated();
        return new HostedApp(mauiApp, app, window);
    }

    private static void SetInternal(Type type, string method, object value) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [value]);
}
