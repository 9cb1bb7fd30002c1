// Stand-in for the platform handlers of the application and its window: it has no platform view
// and carries the MauiContext (the app's services) that Shell routes and animations look up. Like a
// platform's shell renderer, it creates the page of the shell item being shown.
using System.ComponentModel;

namespace MauiHost;

public class HostHandler : Microsoft.Maui.Handlers.ElementHandler<IElement, object>
{
    private static readonly PropertyMapper<IElement, HostHandler> Mapper = new()
    {
        [nameof(IWindow.Content)] = (handler, element) =>
        {
            if (element is Window { Page: Shell shell })
            {
                shell.PropertyChanged -= OnShellPropertyChanged;
                shell.PropertyChanged += OnShellPropertyChanged;
                ShowCurrentContent(shell);
            }
        }
    };

    public HostHandler(IMauiContext mauiContext) : base(Mapper)
    {
        SetMauiContext(mauiContext);
    }

    protected override object CreatePlatformElement() => new object();

    private static void OnShellPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Shell.CurrentState))
            ShowCurrentContent((Shell)sender!);
    }

    private static void ShowCurrentContent(Shell shell) =>
        (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent();
}
