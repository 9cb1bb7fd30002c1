// Stand-in for CommunityToolkit.Maui's builder options and popup default settings: keeps the
// defaults that MauiProgram passes, for ShowPopupAsync to apply.
using Microsoft.Maui.Controls.Shapes;

namespace CommunityToolkit.Maui;

public class Options
{
    internal static DefaultPopupSettings PopupDefaults { get; private set; } = new();
    internal static DefaultPopupOptionsSettings PopupOptionsDefaults { get; private set; } = new();

    public void SetPopupDefaults(DefaultPopupSettings settings) => PopupDefaults = settings;

    public void SetPopupOptionsDefaults(DefaultPopupOptionsSettings settings) => PopupOptionsDefaults = settings;
}

public class DefaultPopupSettings
{
    public bool CanBeDismissedByTappingOutsideOfPopup { get; set; }
    public Color? BackgroundColor { get; set; }
}

public class DefaultPopupOptionsSettings
{
    public bool CanBeDismissedByTappingOutsideOfPopup { get; set; }
    public Color? PageOverlayColor { get; set; }
    public Shadow? Shadow { get; set; }
    public Shape? Shape { get; set; }
}
