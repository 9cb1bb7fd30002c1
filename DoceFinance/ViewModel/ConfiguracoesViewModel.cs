/*
 * Backs a settings screen: it loads and applies the saved app theme, shows the size and last-write
 * time of the SQLite database file in local application data, and exports or imports that file.
 * Both constructors read the theme preference and refresh the file info at once; the two-argument
 * one also turns export off when opened from the main page. Export copies the live database with
 * VACUUM INTO into a Downloads folder and can offer it for sharing. Import closes connections,
 * overwrites the database with a picked file and keeps a timestamped copy to put back on failure.
 * The shared IsLoading flag keeps the two commands from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using DoceFinance_MVVM.Dialogs;

namespace DoceFinance.ViewModel;

public partial class ConfiguracoesViewModel : ObservableObject
{
    /// <summary>
    /// Bound to the view; set from the stored preference at construction and changed by
    /// SelecionarTema. Values other than "Light" or "Dark" map to the system theme in AplicarTema.
    /// </summary>
    [ObservableProperty]
    private string temaSelecionado = "System"; // "Light", "Dark" ou "System"

    /// <summary>
    /// Display text filled by AtualizarInformacoesBanco, such as "2.34 MB", "512.00 KB", "0 KB" or
    /// "Erro".
    /// </summary>
    [ObservableProperty]
    private string tamanhoBancoDados = "Calculando...";

    [ObservableProperty]
    private string dataUltimaAtualizacao = "Verificando...";

    /// <summary>
    /// True while an export or import runs; both commands return at once while it is set, and their
    /// finally blocks clear it.
    /// </summary>
    [ObservableProperty]
    private bool isLoading = false;

    [ObservableProperty]
    private bool _isFromMainPage;

    /// <summary>
    /// Starts true; the fromMainPage constructor sets it to the inverse of its flag.
    /// </summary>
    [ObservableProperty]
    private bool _canExportDatabase = true;

    /// <summary>
    /// Full path of the database file; export, import, restore and the info display all use this
    /// one path, so it must match the file the data context opens.
    /// </summary>
    private readonly string _dbPath;

    private readonly IServiceProvider _serviceProvider;

    private const string TEMA_PREFERENCE_KEY = "AppTheme";

    /// <summary>
    /// Builds the path under LocalApplicationData, then applies the saved theme and fills the size
    /// and date labels synchronously, so the file system is read during construction.
    /// </summary>
    public ConfiguracoesViewModel(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;

        var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        _dbPath = Path.Join(appDataPath, "docefinance.db");

        CarregarConfiguracoes();
        AtualizarInformacoesBanco();
    }

    /// <summary>
    /// Chains to the main constructor first, so the theme and file info are already loaded before
    /// the page-origin flags are set.
    /// </summary>
    public ConfiguracoesViewModel(IServiceProvider serviceProvider, bool fromMainPage)
        : this(serviceProvider)
    {
        IsFromMainPage = fromMainPage;
        CanExportDatabase = !fromMainPage;
    }

    private void CarregarConfiguracoes()
    {
        // Falls back to "System" when no preference has been stored yet.
        TemaSelecionado = Preferences.Get(TEMA_PREFERENCE_KEY, "System");
        AplicarTema(TemaSelecionado);
    }

    /// <summary>
    /// Generated as SelecionarTemaCommand; the parameter comes from the view's command parameter.
    /// </summary>
    [RelayCommand]
    private async Task SelecionarTema(string tema)
    {
        // Re-selecting the current theme skips saving, reapplying and the popup.
        if (TemaSelecionado == tema)
            return;

        TemaSelecionado = tema;
        Preferences.Set(TEMA_PREFERENCE_KEY, tema);
        AplicarTema(tema);

        // The success popup is shown only when a main page exists to host it.
        if (Application.Current?.MainPage != null)
        {
            await PopupService.ShowSuccessAsync(
                "Tema Alterado",
                $"O tema '{tema}' foi aplicado com sucesso!",
                "OK");
        }
    }

    /// <summary>
    /// Sets the app-wide UserAppTheme; Unspecified makes the app follow the device theme. Does
    /// nothing before Application.Current exists.
    /// </summary>
    private void AplicarTema(string tema)
    {
        if (Application.Current == null)
            return;

        Application.Current.UserAppTheme = tema switch
        {
            "Light" => AppTheme.Light,
            "Dark" => AppTheme.Dark,
            "System" => AppTheme.Unspecified,
            _ => AppTheme.Unspecified
        };
    }

    /// <summary>
    /// Turns the file's length and last write time into display strings; any exception sets both
    /// labels to "Erro" instead of propagating.
    /// </summary>
    private void AtualizarInformacoesBanco()
    {
        try
        {
            if (File.Exists(_dbPath))
            {
                var fileInfo = new FileInfo(_dbPath);
                // Example: a 2,457,600-byte file gives 2400 KB and 2.34 MB, so MB is shown; a
                // 524,288-byte file gives 512 KB and 0.5 MB, so "512.00 KB" is shown. MB is used
                // only strictly above 1 MB.
                var tamanhoKb = fileInfo.Length / 1024.0;
                var tamanhoMb = tamanhoKb / 1024.0;

                TamanhoBancoDados = tamanhoMb > 1
                    ? $"{tamanhoMb:F2} MB"
                    : $"{tamanhoKb:F2} KB";

                // Local time, formatted day first.
                DataUltimaAtualizacao = fileInfo.LastWriteTime.ToString("dd/MM/yyyy HH:mm");
            }
            else
            {
                TamanhoBancoDados = "0 KB";
                DataUltimaAtualizacao = "Sem dados";
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Erro ao obter informações do banco: {ex.Message}");
            TamanhoBancoDados = "Erro";
            DataUltimaAtualizacao = "Erro";
        }
    }

    /// <summary>
    /// Generated as ExportarBancoDadosCommand. Every exit, including cancel and the missing-file
    /// alert, passes through finally, which resets IsLoading and refreshes the labels.
    /// </summary>
    [RelayCommand]
    private async Task ExportarBancoDados()
    {
        if (IsLoading)
        {
            return;
        }

        try
        {
            IsLoading = true;

            if (!File.Exists(_dbPath))
            {
                await MostrarAlerta("Erro", "Banco de dados não encontrado!", "OK");
                return;
            }

            bool confirmar = await MostrarConfirmacao(
                "Exportar Banco de Dados",
                "Deseja fazer backup do banco de dados? O arquivo será salvo na pasta Downloads.",
                "Exportar",
                "Cancelar");

            if (!confirmar)
                return;

            // The second-resolution stamp keeps successive backups apart unless two are made
            // within the same second.
            var nomeArquivo = $"docefinance_backup_{DateTime.Now:yyyyMMdd_HHmmss}.db";
            var downloadsPath = GetPastaDownloads();
            var caminhoDestino = Path.Combine(downloadsPath, nomeArquivo);

            // SOLUÇÃO DEFINITIVA: Usar VACUUM INTO para criar backup sem precisar liberar arquivo
            var connectionString = $"Data Source={_dbPath}";

            // A separate connection on the same file; VACUUM INTO writes a consistent copy of the
            // database to the target path while the app's own connections stay open. SQLite
            // rejects a target file that already exists and is not empty.
            await using var connection = new Microsoft.Data.Sqlite.SqliteConnection(connectionString);
            await connection.OpenAsync();
            await using var command = connection.CreateCommand();
            // VACUUM INTO cria o backup sem travar o banco!
            command.CommandText = "VACUUM INTO $caminhoDestino";
            command.Parameters.AddWithValue("$caminhoDestino", caminhoDestino);
            await command.ExecuteNonQueryAsync();
            await connection.CloseAsync();

            // Confirms the copy actually landed with content before reporting success.
            var fileInfo = new FileInfo(caminhoDestino);

            if (!fileInfo.Exists || fileInfo.Length == 0)
            {
                await MostrarAlerta("Erro", "O backup foi criado, mas está vazio.", "OK");
                return;
            }

            await MostrarAlerta(
                "Sucesso!",
                $"Banco de dados exportado com sucesso!\n\n" +
                $"Arquivo: {nomeArquivo}\n" +
                $"Tamanho: {(fileInfo.Length / 1024.0):F2} KB\n" +
                $"Local: Downloads",
                "OK");

            var compartilhar = await MostrarConfirmacao(
                "Compartilhar",
                "Deseja compartilhar o arquivo de backup?",
                "Sim",
                "Não");

            // Share.Default hands the file to the platform share sheet.
            if (compartilhar)
            {
                await Share.Default.RequestAsync(new ShareFileRequest
                {
                    Title = "Compartilhar Backup",
                    File = new ShareFile(caminhoDestino)
                });
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Erro ao exportar banco: {ex.Message}");
            // Any failure, including one from VACUUM INTO, is shown in a popup with the exception
            // message.
            await MostrarAlerta("Erro", $"Falha ao exportar banco de dados.\n\n{ex.Message}", "OK");
        }
        finally
        {
            IsLoading = false;
            AtualizarInformacoesBanco();
        }
    }

    /// <summary>
    /// Generated as ImportarBancoDadosCommand. Order: confirm, pick a file, check extension and
    /// length, copy the current database aside, close connections, overwrite, then run an integrity
    /// check on the result.
    /// </summary>
    [RelayCommand]
    private async Task ImportarBancoDados()
    {
        if (IsLoading)
        {
            return;
        }

        // Declared outside the try so the catch can pass it to RestaurarCopia; it only gets a path
        // once the pre-import copy is about to be made.
        var backupAtual = string.Empty;
        try
        {
            IsLoading = true;

            var confirmar = await MostrarConfirmacao(
                "Atenção",
                "Importar um backup substituirá TODOS os dados atuais do aplicativo. " +
                "Esta ação não pode ser desfeita.\n\n" +
                "Deseja continuar?",
                "Sim, Importar",
                "Cancelar");

            if (!confirmar)
                return;

            // Each platform gets its own filter: MIME types on Android, including a catch-all,
            // uniform type identifiers on iOS, extensions on WinUI.
            PickOptions options = new()
            {
                PickerTitle = "Selecione o arquivo de backup",
                FileTypes = new FilePickerFileType(
                    new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.Android, new[] { "application/octet-stream", "application/x-sqlite3", "*/*" } },
                        { DevicePlatform.iOS, new[] { "public.database", "public.data" } },
                        { DevicePlatform.WinUI, new[] { ".db", ".sqlite", ".sqlite3" } }
                    })
            };

            var resultado = await FilePicker.Default.PickAsync(options);

            // Null means the picker was dismissed.
            if (resultado == null)
                return;

            // A second check, since the Android filter admits any file; an unexpected extension
            // only asks for confirmation rather than blocking.
            var extensao = Path.GetExtension(resultado.FileName).ToLower();
            if (!new[] { ".db", ".sqlite", ".sqlite3" }.Contains(extensao))
            {
                var continuar = await MostrarConfirmacao(
                    "Arquivo Inválido?",
                    "O arquivo selecionado pode não ser um banco de dados válido. " +
                    "Deseja tentar importar mesmo assim?",
                    "Sim",
                    "Não");

                if (!continuar)
                    return;
            }

            // Valida se o arquivo não está vazio
            var fileInfo = new FileInfo(resultado.FullPath);
            // fileInfo is kept for the size shown in the success alert.
            if (fileInfo.Length == 0)
            {
                await MostrarAlerta("Erro", "O arquivo de backup está vazio e não pode ser importado.", "OK");
                return;
            }

            // Cria cópia de segurança do banco atual
            backupAtual = $"{_dbPath}.backup_{DateTime.Now:yyyyMMdd_HHmmss}";
            // The copy sits beside the database as its path plus ".backup_" and a yyyyMMdd_HHmmss
            // stamp; when no database file exists yet, nothing is copied and a later restore has
            // nothing to put back.
            if (File.Exists(_dbPath))
            {
                File.Copy(_dbPath, backupAtual, true);
            }

            // CRÍTICO: Fecha as conexões do EF Core antes da substituição
            using (var scope = _serviceProvider.CreateScope())
            {
                // Resolves DoceContext from a new scope and closes its database connection before
                // the file is replaced.
                var dbContext = scope.ServiceProvider.GetRequiredService<DoceContext>();
                await dbContext.Database.CloseConnectionAsync();
            }

            // Libera recursos do SQLite
            SqliteConnection.ClearAllPools();
            // Clearing the pools releases pooled SQLite connections that would keep the file open;
            // the half-second wait gives handles time to close before File.Create truncates the
            // file.
            await Task.Delay(500); // Aguarda liberação dos handles

            // Copia o arquivo sobrepondo o anterior
            using (var stream = File.OpenRead(resultado.FullPath))
            using (var fileStream = File.Create(_dbPath))
            {
                // File.Create has truncated the existing database, and the picked file is streamed
                // over it.
                await stream.CopyToAsync(fileStream);
            }

            // Verifica se o arquivo importado é válido
            var connectionString = $"Data Source={_dbPath}";

            await using var connection = new Microsoft.Data.Sqlite.SqliteConnection(connectionString);
            await connection.OpenAsync();
            await using var command = connection.CreateCommand();
            command.CommandText = "PRAGMA integrity_check;";
            var integridade = await command.ExecuteScalarAsync();

            // A corrupt import is reported, and the copy made before it is put back.
            if (integridade?.ToString() != "ok")
            {
                // Closes this check connection before restoring so it does not hold the file being
                // copied over.
                await connection.CloseAsync();
                RestaurarCopia(backupAtual);
                await MostrarAlerta("Erro", "O banco de dados importado está corrompido.", "OK");
                return;
            }

            await MostrarAlerta(
                "Sucesso!",
                $"Banco de dados importado com sucesso!\n\nTamanho: {(fileInfo.Length / 1024.0):F2} KB.",
                "OK"
            );
        }
        catch (Exception ex)
        {
            // Any exception after the copy was made puts the previous database back.
            RestaurarCopia(backupAtual);
            await MostrarAlerta("Erro", $"Falha ao importar o banco de dados.\n\n{ex.Message}", "OK");
        }
        finally
        {
            IsLoading = false;
            AtualizarInformacoesBanco();
        }
    }

    /// <summary>
    /// Puts the copy made before an import back in place of the database, when there is one.
    /// </summary>
    private void RestaurarCopia(string backupAtual)
    {
        // Nothing to restore when no copy was made.
        if (!File.Exists(backupAtual))
            return;

        // Pools are cleared again so pooled connections on the imported file do not hold it while
        // it is overwritten.
        SqliteConnection.ClearAllPools();
        File.Copy(backupAtual, _dbPath, true);
    }

    /// <summary>
    /// Returns the folder export writes to, creating it when absent.
    /// </summary>
    private string GetPastaDownloads()
    {
        string downloadsPath = string.Empty;

        // On Android and iOS the "Downloads" folder sits inside app-private storage, not the public
        // Downloads.
        if (DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS)
        {
            downloadsPath = Path.Combine(FileSystem.AppDataDirectory, "Downloads");
        }
        else
        {
            // On other platforms, the Downloads folder under the user profile.
            downloadsPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                "Downloads"
            );
        }

        if (!Directory.Exists(downloadsPath))
        {
            Directory.CreateDirectory(downloadsPath);
        }

        return downloadsPath;
    }

    /// <summary>
    /// Runs two garbage collections with pending finalizers in between so undisposed connection
    /// objects release file handles, then waits 200 ms; errors are only logged.
    /// </summary>
    private async Task FecharConexoesBanco()
    {
        try
        {
            // Força o GC para liberar recursos
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // Aguarda um pouco para liberar os handles do arquivo
            await Task.Delay(200);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Erro ao fechar conexões do banco: {ex.Message}");
        }
    }

    /// <summary>
    /// Returns true only when the file exists, is at least 1024 bytes, a scope can be created from
    /// the running app's services, and CanConnectAsync and the sqlite_master query both complete
    /// without throwing; any exception yields false.
    /// </summary>
    private async Task<bool> VerificarIntegridadeBanco()
    {
        try
        {
            // Aguarda um pouco para garantir que o sistema esteja estável
            await Task.Delay(300);

            // Verificar se o arquivo existe e tem tamanho mínimo
            if (!File.Exists(_dbPath))
            {
                Console.WriteLine("Arquivo do banco não encontrado");
                return false;
            }

            var fileInfo = new FileInfo(_dbPath);
            if (fileInfo.Length < 1024) // Menos de 1KB provavelmente está corrompido
            {
                Console.WriteLine($"Arquivo do banco muito pequeno: {fileInfo.Length} bytes");
                return false;
            }

            // Services come from the app's MAUI handler context rather than the injected provider;
            // a null anywhere in that chain means no check runs.
            var scope = Application.Current?.Handler?.MauiContext?.Services.CreateScope();
            if (scope == null)
            {
                Console.WriteLine("Não foi possível criar scope para verificação");
                return false;
            }
            
            using (scope)
            {
                var dbContext = scope.ServiceProvider.GetRequiredService<DoceContext>();

                // Tentar conectar e verificar se é possível
                await dbContext.Database.CanConnectAsync();
                
                // Fazer uma consulta simples para verificar integridade
                await dbContext.Database.ExecuteSqlRawAsync(
                    "SELECT name FROM sqlite_master WHERE type='table' AND name IN ('Tb_UnidadeMedida', 'Tb_Usuario', 'Tb_Empresa')");

                Console.WriteLine("Verificação de integridade do banco concluída com sucesso");
                return true;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Erro na verificação de integridade do banco: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Thin wrappers over PopupService so the commands show confirmations and alerts one way;
    /// MostrarConfirmacao returns the user's choice.
    /// </summary>
    private async Task<bool> MostrarConfirmacao(string titulo, string mensagem, string textoAceitar, string textoCancelar)
    {
        return await PopupService.ShowConfirmationWithResultAsync(titulo, mensagem, textoAceitar, textoCancelar);
    }

    private async Task MostrarAlerta(string titulo, string mensagem, string botao)
    {
        await PopupService.ShowWarningAsync(titulo, mensagem, botao);
    }
}
