// Stand-in for the platform handlers of the application and its window: it has no platform view
// and only carries the MauiContext (the app's services) that Shell routes and animations look up.
namespace MauiHost;

public class HostHandler : Microsoft.Maui.Handlers.ElementHandler<IElement, object>
{
    public HostHandler(IMauiContext mauiContext) : base(new PropertyMapper<IElement, HostHandler>())
    {
        SetMauiContext(mauiContext);
    }

    protected override object CreatePlatformElement() => new object();
}
