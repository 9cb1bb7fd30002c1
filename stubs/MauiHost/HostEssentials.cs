// Stand-ins for the MAUI Essentials implementations that a device provides (Preferences,
// Connectivity, FileSystem, FilePicker, Share, HapticFeedback, Launcher), which the portable
// Essentials build does not implement.
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace MauiHost;

/// <summary>Preferences kept as JSON in preferences.json in the app data folder.</summary>
public class HostPreferences : IPreferences
{
    private static readonly object Lock = new();
    private static string FilePath => Path.Combine(new HostFileSystem().AppDataDirectory, "preferences.json");

    public bool ContainsKey(string key, string? sharedName = null) => Section(Load(), sharedName).ContainsKey(key);

    public void Remove(string key, string? sharedName = null) => Change(all => Section(all, sharedName).Remove(key));

    public void Clear(string? sharedName = null) => Change(all => all.Remove(sharedName ?? ""));

    public void Set<T>(string key, T value, string? sharedName = null)
    {
        if (value is null)
            Remove(key, sharedName);
        else
            Change(all => Section(all, sharedName)[key] = JsonSerializer.Serialize(value));
    }

    public T Get<T>(string key, T defaultValue, string? sharedName = null) =>
        Section(Load(), sharedName).TryGetValue(key, out var json) ? JsonSerializer.Deserialize<T>(json)! : defaultValue;

    private static Dictionary<string, string> Section(Dictionary<string, Dictionary<string, string>> all, string? sharedName) =>
        all.TryGetValue(sharedName ?? "", out var section) ? section : all[sharedName ?? ""] = new();

    private static Dictionary<string, Dictionary<string, string>> Load()
    {
        lock (Lock)
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(FilePath))!
                : new();
    }

    private static void Change(Action<Dictionary<string, Dictionary<string, string>>> change)
    {
        lock (Lock)
        {
            var all = Load();
            change(all);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }
    }
}

/// <summary>Reports a working internet connection.</summary>
public class HostConnectivity : IConnectivity
{
    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.Ethernet];
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    /// <summary>
    /// Always reports Internet over Ethernet and never raises ConnectivityChanged, unlike MAUI's
    /// Connectivity, which reads the device's network state and raises the event when it changes.
    /// </summary>
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
}

/// <summary>App data is LocalApplicationData (as on Android), the cache a folder in it; package files sit beside the program.</summary>
public class HostFileSystem : IFileSystem
{
    public string AppDataDirectory => Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create)).FullName;
    public string CacheDirectory => Directory.CreateDirectory(Path.Combine(AppDataDirectory, "cache")).FullName;

    public Task<Stream> OpenAppPackageFileAsync(string filename) =>
        Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

    public Task<bool> AppPackageFileExistsAsync(string filename) =>
        Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
}

/// <summary>Picks the file that DOCEFINANCE_PICK_FILE names; with none set, the user cancels.</summary>
public class HostFilePicker : IFilePicker
{
    public const string Variable = "DOCEFINANCE_PICK_FILE";

    /// <summary>
    /// Reads the path from the environment variable instead of showing a picker as MAUI's
    /// FilePicker does; an empty or unset variable gives null, as a cancelled pick does.
    /// </summary>
    public Task<FileResult?> PickAsync(PickOptions? options = null)
    {
        var path = Environment.GetEnvironmentVariable(Variable);
        Console.WriteLine($"FilePicker: {(string.IsNullOrEmpty(path) ? "cancelled" : path)}");
        return Task.FromResult(string.IsNullOrEmpty(path) ? null : new FileResult(path));
    }

    public async Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null) =>
        await PickAsync(options) is { } file ? [file] : [];
}

/// <summary>Prints and remembers what it was asked to share.</summary>
public class HostShare : IShare
{
    public List<string> Shared { get; } = new();

    public Task RequestAsync(ShareTextRequest request) => Report(request.Text ?? request.Uri);

    public Task RequestAsync(ShareFileRequest request) => Report(request.File.FullPath);

    public Task RequestAsync(ShareMultipleFilesRequest request) => Task.WhenAll(request.Files.Select(f => Report(f.FullPath)));

    private Task Report(string item)
    {
        Console.WriteLine($"Share: {item}");
        Shared.Add(item);
        return Task.CompletedTask;
    }
}

/// <summary>Prints and remembers each feedback it was asked to perform.</summary>
public class HostHapticFeedback : IHapticFeedback
{
    public List<HapticFeedbackType> Performed { get; } = new();
    public bool IsSupported => true;

    public void Perform(HapticFeedbackType type)
    {
        Console.WriteLine($"HapticFeedback: {type}");
        Performed.Add(type);
    }
}

/// <summary>Prints and remembers each address or file it was asked to open.</summary>
public class HostLauncher : ILauncher
{
    public List<string> Opened { get; } = new();

    /// <summary>
    /// Answers true for every address, where MAUI's Launcher asks the platform whether some app can
    /// open it; nothing is opened here.
    /// </summary>
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

    public Task<bool> OpenAsync(Uri uri) => Report(uri.ToString());

    public Task<bool> OpenAsync(OpenFileRequest request) => Report(request.File.FullPath);

    public Task<bool> TryOpenAsync(Uri uri) => Report(uri.ToString());

    private Task<bool> Report(string item)
    {
        Console.WriteLine($"Launcher: {item}");
        Opened.Add(item);
        return Task.FromResult(true);
    }
}
