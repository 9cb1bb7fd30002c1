using CommunityToolkit.Maui.Views;
using DoceFinance.Pages.ShellPages;
using DoceFinance.ViewModel.Login;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using DoceFinance_Service.IService;
using MauiHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DoceFinance.Tests;

/// <summary>
/// Starts the app once for the test run, as the platform head does (stubs/MauiHost), on a new data
/// folder, with the e-mail setting pointing at an SMTP listener on 127.0.0.1.
/// </summary>
public sealed class AppFixture : IDisposable
{
    public HostedApp Hosted { get; }
    /// <summary>The page the window opened with, before any test logs in.</summary>
    public Page StartPage { get; }
    public SmtpListener Smtp { get; } = new();
    public string DataFolder { get; } = Directory.CreateTempSubdirectory("docefinance-tests-").FullName;

    public IServiceProvider Services => Hosted.MauiApp.Services;

    public AppFixture()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
        Environment.SetEnvironmentVariable("DOCEFINANCE_SMTP_HOST", "127.0.0.1");
        Environment.SetEnvironmentVariable("DOCEFINANCE_SMTP_PORT", Smtp.Port.ToString());
        Environment.SetEnvironmentVariable("DOCEFINANCE_SMTP_SSL", "false");
        Hosted = Host.Start();
        StartPage = Hosted.Window.Page!;
    }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    public void Dispose()
    {
        Smtp.Dispose();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}

/// <summary>
/// What a person sees and does on the screen: the page shown, the popup shown, its texts and its
/// buttons.
/// </summary>
public static class Ui
{
    public static Page MainPage => Application.Current!.Windows[0].Page!;

    /// <summary>The page on top: a modal, else the current page of the navigation or shell.</summary>
    public static Page CurrentPage
    {
        get
        {
            var main = MainPage;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            var page = modal ?? main;
            return page switch
            {
                Shell shell => shell.CurrentPage,
                NavigationPage navigation => navigation.CurrentPage,
                _ => page
            };
        }
    }

    public static Popup? OpenPopup =>
        (MainPage.Navigation.ModalStack.LastOrDefault() as ContentPage)?.Content as Popup;

    /// <summary>
    /// Waits for a popup; null when the running job ends without showing one.
    /// </summary>
    public static async Task<Popup?> PopupAsync(Task? running = null)
    {
        for (var i = 0; i < 500; i++)
        {
            if (OpenPopup is { } popup)
                return popup;
            if (running is { IsCompleted: true })
                return null;
            await Task.Delay(20);
        }
        throw new TimeoutException("No popup was shown.");
    }

    /// <summary>Every label text in the element, and the HTML its web views show.</summary>
    public static string Texts(Element element) =>
        string.Join("\n", element.GetVisualTreeDescendants().Select(e => e switch
        {
            Label label => label.Text ?? string.Join("", label.FormattedText?.Spans.Select(s => s.Text) ?? []),
            WebView { Source: HtmlWebViewSource html } => System.Net.WebUtility.HtmlDecode(html.Html),
            _ => null
        }).OfType<string>());

    public static async Task TapAsync(Element element, string buttonText)
    {
        var button = element.GetVisualTreeDescendants().OfType<Button>().First(b => b.Text == buttonText);
        ((IButtonController)button).SendClicked();
        for (var i = 0; i < 250 && OpenPopup is { } p && ReferenceEquals(p, element); i++)
            await Task.Delay(20);
    }

    /// <summary>
    /// Waits for the popup the job shows, taps one of its buttons (the first when none is named) and
    /// returns its texts.
    /// </summary>
    public static async Task<string> AnswerAsync(Task running, string? buttonText = null)
    {
        var popup = await PopupAsync(running) ?? throw new InvalidOperationException("The job showed no popup.");
        var texts = Texts(popup);
        buttonText ??= popup.GetVisualTreeDescendants().OfType<Button>().First().Text;
        await TapAsync(popup, buttonText);
        return texts;
    }

    /// <summary>Waits for what a page loads without being awaited (its query, its first load).</summary>
    public static async Task UntilAsync(Func<bool> condition)
    {
        for (var i = 0; i < 250 && !condition(); i++)
            await Task.Delay(20);
        Assert.True(condition());
    }

    /// <summary>Pulls the page's RefreshView, as a person does, which runs its reload command.</summary>
    public static async Task PullToRefreshAsync(Page page)
    {
        var refresh = page.GetVisualTreeDescendants().OfType<RefreshView>().Single();
        refresh.IsRefreshing = true;
        await UntilAsync(() => !refresh.IsRefreshing);
    }

    /// <summary>
    /// Shows the page in the window in place of the shell, as logging out does, and waits until the
    /// loads the shell's pages started as they appeared have ended: the shell is kept for the whole
    /// run, and such a load reads the active login that a login or an account removal ends.
    /// </summary>
    public static async Task ShowAsync(AppFixture app, Page page)
    {
        app.Hosted.Window.Page = page;
        var viewModels = app.Get<AppShell>().Items.SelectMany(i => i.Items)
            .SelectMany(s => s.Stack.Concat(s.Items.Select(c => ((IShellContentController)c).Page)))
            .Select(p => p?.BindingContext).OfType<object>().ToList();
        bool Loading() => viewModels.Any(vm => new[] { "Loading", "IsLoading", "IsRefreshing", "IsBusy" }
            .Any(name => vm.GetType().GetProperty(name)?.GetValue(vm) is true));
        // A load waiting for the one before it shows nothing until it starts, so the view models
        // must stay idle for a while.
        for (int i = 0, idle = 0; i < 500 && idle < 15; i++, idle = Loading() ? 0 : idle + 1)
            await Task.Delay(20);
    }

    /// <summary>Runs a job, answering every popup it shows with its first button; returns their texts.</summary>
    public static async Task<string> RunAsync(Func<Task> job)
    {
        var running = job();
        var texts = new List<string>();
        while (await PopupAsync(running) is { } popup)
        {
            texts.Add(Texts(popup));
            await TapAsync(popup, popup.GetVisualTreeDescendants().OfType<Button>().First().Text);
        }
        await running;
        return string.Join("\n", texts);
    }
}

/// <summary>
/// An account of the test's own: registered through the service as the registration screen does,
/// and logged in through the login screen's view model.
/// </summary>
public sealed record Conta(string Usuario, string Senha, string Empresa)
{
    public static async Task<Conta> RegistrarAsync(AppFixture app, string? tag = null)
    {
        tag ??= Guid.NewGuid().ToString("N")[..8];
        var conta = new Conta($"user{tag}", "Senha123!", $"Empresa {tag}");
        var result = await app.Get<IUsuarioService>().CriarUsuarioAsync(new CriarUsuarioDTO
        {
            Nome = $"Maria {tag}",
            UserName = conta.Usuario,
            SenhaUsuario = conta.Senha,
            EmailUsuario = $"{conta.Usuario}@example.com",
            EmpresaDTO = new CriarEmpresaDTO { NomeEmpresa = conta.Empresa, EmailEmpresa = $"loja{tag}@example.com", TelefoneEmpresa = "912345678" },
            UsuarioFinancaDTO = new CriarUsuarioFinancaDTO { DiasDeTrabalho = 5, HorasPorDia = 8, NumeroDeSemanas = 4, SalarioMensal = 1600 }
        });
        Assert.True(result.IsSucesso, result.Mensagem);
        return conta;
    }

    /// <summary>Logs in on a new login screen; returns the texts of the popups it showed.</summary>
    public async Task<string> LoginAsync(AppFixture app, string? senha = null)
    {
        await Ui.ShowAsync(app, new NavigationPage(app.Get<MainPage>()));
        var login = app.Get<LoginViewModel>();
        for (var i = 0; i < 250 && string.IsNullOrEmpty(login.DireitosReservados); i++)
            await Task.Delay(20);
        login.NomeEmpresa = Empresa;
        login.LoginDTO.UserOrEmail = Usuario;
        login.LoginDTO.Password = senha ?? Senha;
        return await Ui.RunAsync(() => login.ExecutarLoginCommand.ExecuteAsync(null));
    }
}
