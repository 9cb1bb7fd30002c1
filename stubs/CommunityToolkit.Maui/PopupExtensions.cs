// Stand-in for CommunityToolkit.Maui's Page.ShowPopupAsync extension: pushes a modal page that
// shows the popup over the given page and completes when the popup is closed.
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui.Extensions;

public static class PopupExtensions
{
    public static async Task ShowPopupAsync(this Page page, Popup popup)
    {
        popup.BackgroundColor ??= Options.PopupDefaults.BackgroundColor;
        popup.Closed = new TaskCompletionSource();
        popup.PopupPage = new ContentPage
        {
            BackgroundColor = Options.PopupOptionsDefaults.PageOverlayColor,
            Content = popup
        };
        await page.Navigation.PushModalAsync(popup.PopupPage, false);
        await popup.Closed.Task;
    }
}
