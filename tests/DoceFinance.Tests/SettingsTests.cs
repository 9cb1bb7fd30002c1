/*
 * Drives the settings screen reached from the login page through its view model, then checks the
 * effects outside the UI: the theme preference and app theme, the size and date shown for the
 * database file, and the export and import of that file. Each test opens the screen with
 * AbrirAsync and pops it again in a finally block, so the next test starts back on the login page.
 * ExportarAsync points HOME at the fixture's data folder and reads the exported path from the
 * host's share record. ImportarAsync hands a file to the picker through an environment variable
 * and answers the popups in turn. Linhas and Integridade open database files read-only to compare
 * rows and check integrity.
 */
using DoceFinance.Pages.Account;
using DoceFinance.ViewModel;
using DoceFinance.ViewModel.Login;
using MauiHost;
using Microsoft.Data.Sqlite;
using Microsoft.Maui.Storage;
using Xunit;

namespace DoceFinance.Tests;

/// <summary>The settings screen that the login screen opens: theme, database facts, export and import.</summary>
[Collection("App")]
public class SettingsTests(AppFixture app)
{
    /// <summary>
    /// Path of the app's database file inside the fixture's data folder; the size check, export and
    /// import all compare against it.
    /// </summary>
    private string DbPath => Path.Combine(app.DataFolder, "docefinance.db");

    [Fact]
    public async Task Theme_IsKeptInPreferences_AppliedToTheApp_AndShownByANewScreen()
    {
        var page = await AbrirAsync();
        var vm = (ConfiguracoesViewModel)page.BindingContext;
        try
        {
            // Each case pairs a button label, the theme name stored and shown, and the AppTheme it
            // must set; 'System' maps to AppTheme.Unspecified.
            foreach (var (botao, tema, appTheme) in new[] { ("Escuro", "Dark", AppTheme.Dark), ("Claro", "Light", AppTheme.Light), ("Sistema", "System", AppTheme.Unspecified) })
            {
                await Ui.TapAsync(page, botao);
                // The tap starts the command, and ExecutionTask is that running call; its popup
                // must name the applied theme before the task is awaited to completion.
                Assert.Contains($"O tema '{tema}' foi aplicado com sucesso!", await Ui.AnswerAsync(vm.SelecionarTemaCommand.ExecutionTask!));
                await vm.SelecionarTemaCommand.ExecutionTask!;

                Assert.Equal(tema, Preferences.Get("AppTheme", ""));
                Assert.Equal(appTheme, Application.Current!.UserAppTheme);
                // A page resolved anew from the container must also read the stored theme, not
                // only the page that changed it.
                Assert.Contains($"Tema atual: {tema}", Ui.Texts(app.Get<ConfiguracoesPage>()));
            }
        }
        finally
        {
            await page.Navigation.PopAsync();
        }
    }

    [Fact]
    public async Task Page_ShowsTheDatabaseFileSize_AndLastChange()
    {
        var page = await AbrirAsync();
        try
        {
            var file = new FileInfo(DbPath);
            var texts = Ui.Texts(page);
            // File length in KB to two decimals in the current culture, e.g. 40960 bytes gives
            // 40.00 KB, formatted as the screen must format it.
            Assert.Contains($"Tamanho: {file.Length / 1024.0:F2} KB", texts);
            Assert.Contains($"Última atualização: {file.LastWriteTime:dd/MM/yyyy HH:mm}", texts);
        }
        finally
        {
            await page.Navigation.PopAsync();
        }
    }

    [Fact]
    public async Task Export_WritesACopyWithTheSameRows_AndSharesIt()
    {
        // A registered account gives the database company rows to compare against the copy.
        await Conta.RegistrarAsync(app);

        var (backup, texts) = await ExportarAsync();

        Assert.Contains("Banco de dados exportado com sucesso!", texts);
        // HOME points at the data folder during the export, so the copy must land in a Downloads
        // folder under it.
        Assert.Equal("Downloads", Path.GetFileName(Path.GetDirectoryName(backup)));
        Assert.StartsWith("docefinance_backup_", Path.GetFileName(backup));
        Assert.Equal(Linhas(DbPath), Linhas(backup));
        Assert.Equal("ok", Integridade(backup));
    }

    [Fact]
    public async Task Import_OfAnExport_ReplacesTheDatabase_AndTheAppKeepsWorkingOnIt()
    {
        var antes = await Conta.RegistrarAsync(app);
        var (backup, _) = await ExportarAsync();
        var exportadas = Linhas(backup);
        // Registered after the export, so this company must vanish once the export is imported
        // back.
        var depois = await Conta.RegistrarAsync(app);

        // The first answer confirms the replacement and the second closes the result popup.
        var texts = await ImportarAsync(backup, "Sim, Importar", "OK");

        Assert.Contains("Banco de dados importado com sucesso!", texts);
        var linhas = Linhas(DbPath);
        Assert.Equal(exportadas, linhas);
        Assert.Contains(antes.Empresa, linhas);
        Assert.DoesNotContain(depois.Empresa, linhas);
        Assert.Equal("ok", Integridade(DbPath));

        // A registration after the swap must land in the imported file, showing the app now works
        // on the replaced database.
        var nova = await Conta.RegistrarAsync(app);
        Assert.Contains(nova.Empresa, Linhas(DbPath));
    }

    [Fact]
    public async Task Import_RefusesAnEmptyFile_PutsTheDatabaseBackAfterAFailure_AndStopsOnNoForAnotherExtension()
    {
        var (backup, _) = await ExportarAsync();
        var conta = await Conta.RegistrarAsync(app);
        // Snapshot taken after all setup; each refused import below must leave exactly these rows.
        var linhas = Linhas(DbPath);

        var vazio = Path.Combine(app.DataFolder, "vazio.db");
        File.WriteAllBytes(vazio, []);
        var texts = await ImportarAsync(vazio, "Sim, Importar", "OK");
        Assert.Contains("O arquivo de backup está vazio e não pode ser importado.", texts);
        Assert.Equal(linhas, Linhas(DbPath));

        // A file that is no database fails, and the database it was to replace is put back.
        var corrompido = Path.Combine(app.DataFolder, "corrompido.db");
        File.WriteAllText(corrompido, "isto não é um banco de dados");
        texts = await ImportarAsync(corrompido, "Sim, Importar", "OK");
        Assert.Contains("Falha ao importar o banco de dados.", texts);
        Assert.Equal(linhas, Linhas(DbPath));

        // A valid backup under a .txt name; answering 'Não' to the prompt about the file must stop
        // the import with the database untouched.
        var outro = Path.ChangeExtension(backup, ".txt");
        File.Copy(backup, outro);
        texts = await ImportarAsync(outro, "Sim, Importar", "Não");
        Assert.Contains("Arquivo Inválido?", texts);
        Assert.Equal(linhas, Linhas(DbPath));
        Assert.Contains(conta.Empresa, linhas);
        Assert.Equal("ok", Integridade(DbPath));
    }

    /// <summary>Opens the window as the start does (the login page in a NavigationPage) and its settings screen.</summary>
    private async Task<ConfiguracoesPage> AbrirAsync()
    {
        var main = app.Get<MainPage>();
        await Ui.ShowAsync(app, new NavigationPage(main));
        // Runs the login view model's navigation command, so the settings page is pushed onto this
        // NavigationPage as the login screen would push it.
        await ((LoginViewModel)main.BindingContext).NavigateToConfiguracoesCommand.ExecuteAsync(null);
        return Assert.IsType<ConfiguracoesPage>(Ui.CurrentPage);
    }

    /// <summary>Exports from the settings screen, answering yes to each question, with the user's home in the data folder.</summary>
    private async Task<(string Backup, string Texts)> ExportarAsync()
    {
        var page = await AbrirAsync();
        // Kept so it can be restored in finally, since the variable is process-wide and other
        // tests run afterwards.
        var home = Environment.GetEnvironmentVariable("HOME");
        Environment.SetEnvironmentVariable("HOME", app.DataFolder);
        try
        {
            // Counted before the export so that only this export's entries are taken; exactly one
            // must be new, and it is the backup path.
            var partilhados = Host.Share.Shared.Count;
            var texts = await Ui.RunAsync(() => ((ConfiguracoesViewModel)page.BindingContext).ExportarBancoDadosCommand.ExecuteAsync(null));
            var backup = Assert.Single(Host.Share.Shared.Skip(partilhados));
            // The delay also keeps a second export in the same test from reusing this file name.
            await Task.Delay(1100); // the backup's name is stamped to the second
            return (backup, texts);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
            await page.Navigation.PopAsync();
        }
    }

    /// <summary>Imports the file the picker returns from the settings screen, tapping the buttons named in turn.</summary>
    private async Task<string> ImportarAsync(string ficheiro, params string[] botoes)
    {
        var page = await AbrirAsync();
        // The host's file picker returns the path held in this variable; clearing it in finally
        // keeps the path from outliving this import.
        Environment.SetEnvironmentVariable(HostFilePicker.Variable, ficheiro);
        try
        {
            // Started without awaiting, so the popups it raises can be answered one by one while
            // it waits on them.
            var running = ((ConfiguracoesViewModel)page.BindingContext).ImportarBancoDadosCommand.ExecuteAsync(null);
            var texts = new List<string>();
            foreach (var botao in botoes)
                texts.Add(await Ui.AnswerAsync(running, botao));
            await running;
            // Joined with newlines so a caller can look for any popup's message in one string.
            return string.Join("\n", texts);
        }
        finally
        {
            Environment.SetEnvironmentVariable(HostFilePicker.Variable, null);
            await page.Navigation.PopAsync();
        }
    }

    /// <summary>The companies and units a database file holds, one line each.</summary>
    private static List<string> Linhas(string path)
    {
        // Read-only and unpooled, so the file is not changed and no pooled connection keeps it
        // open after the method returns.
        using var connection = new SqliteConnection($"Data Source={path};Mode=ReadOnly;Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        // Company names and unit acronyms in one sorted column, duplicates kept; two files holding
        // the same rows give equal lists.
        command.CommandText = "SELECT NomeEmpresa FROM Empresas UNION ALL SELECT Sigla FROM UnidadeMedidas ORDER BY 1";
        using var reader = command.ExecuteReader();
        var linhas = new List<string>();
        while (reader.Read())
            linhas.Add(reader.GetString(0));
        return linhas;
    }

    private static string? Integridade(string path)
    {
        using var connection = new SqliteConnection($"Data Source={path};Mode=ReadOnly;Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "PRAGMA integrity_check";
        return command.ExecuteScalar()?.ToString();
    }
}
