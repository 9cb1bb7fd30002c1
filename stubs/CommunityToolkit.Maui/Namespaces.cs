// Stand-in for namespaces of CommunityToolkit.Maui that the project's usings name but whose
// members it does not call: each holds one empty internal type so that the namespace exists.
namespace CommunityToolkit.Maui.Core
{
    internal static class CoreNamespace { }
}

namespace CommunityToolkit.Maui.Core.Extensions
{
    internal static class CoreExtensionsNamespace { }
}

namespace CommunityToolkit.Maui.Alerts
{
    internal static class AlertsNamespace { }
}
