// Stand-in for CommunityToolkit.Maui's UseMauiCommunityToolkit builder extension.
namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    /// <summary>
    /// Unlike the toolkit, this registers no services or handlers.
    /// </summary>
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder, Action<Options>? options = null)
    {
        options?.Invoke(new Options());
        return builder;
    }
}
