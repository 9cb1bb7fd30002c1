// Stand-in for the platform head's start: opens the app and prints what its first page shows.
using DoceFinance.ViewModel.Login;

namespace MauiHost;

public static class Program
{
    public static async Task Main()
    {
        var hosted = Host.Start();
        var page = hosted.Window.Page;
        var shown = page is NavigationPage navigation ? navigation.CurrentPage : page;
        Console.WriteLine($"Window page: {page?.GetType().FullName}");
        Console.WriteLine($"Page shown: {shown?.GetType().FullName}, title: {shown?.Title}");

        if (shown?.BindingContext is LoginViewModel login)
        {
            // The view model loads its companies without being awaited; its last step sets DireitosReservados.
            for (var i = 0; i < 100 && string.IsNullOrEmpty(login.DireitosReservados); i++)
                await Task.Delay(50);
            Console.WriteLine($"Empresas: {(login.Empresas.Count == 0 ? "(none)" : string.Join(", ", login.Empresas))}");
            Console.WriteLine(login.DireitosReservados);
        }
    }
}
