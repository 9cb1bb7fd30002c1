// Stand-in for CommunityToolkit.Maui's Popup view: its Content is shown by ShowPopupAsync on a
// modal page, and CloseAsync takes that page away.
namespace CommunityToolkit.Maui.Views;

public class Popup : ContentView
{
    internal Page? PopupPage { get; set; }
    internal TaskCompletionSource? Closed { get; set; }

    public async Task CloseAsync()
    {
        var page = PopupPage;
        if (page is null)
            return;
        PopupPage = null;
        await page.Navigation.PopModalAsync(false);
        Closed?.TrySetResult();
    }
}
