// The library in use: logging, the host with one module, settings through PathManager, a login.
using Microsoft.Extensions.DependencyInjection;
using Torbelio.Baselib.Config.Common;
using Torbelio.Baselib.Dll;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Model.UserInfo;
using Torbelio.Baselib.Module;
using Torbelio.Baselib.Service;

// Logging is bootstrapped first, before the host and modules below run.
LogConfigurator.Bootstrap();

// The same array goes to HostHelper.Create and HostHelper.Initialize, so registration and
// initialisation see the same module instances.
IModule[] modules = [new GreetingModule()];
using var host = HostHelper.Create(args, modules);
// Initialisation has to follow Create because it needs the built host's service provider.
await HostHelper.Initialize(modules, host.Services);
Console.WriteLine($"host: {modules.Length} module(s) initialised");

// GetRequiredService throws if PathManager was not registered, rather than returning null.
var paths = host.Services.GetRequiredService<PathManager>();
var encryptor = new DemoEncryptor();
var settings = new CommonSettings(paths);
// The stored hash is the Base64 SHA-256 of "admin" followed by "admin123", made by the same
// encryptor that LoginService later checks against.
settings.Users["admin"] = new User { Username = "admin", PasswordHash = encryptor.MakePasswordHash("admin", "admin123") };
settings.Save();
// A second instance reads back from disk, so the printed count reflects what Save wrote, not the
// in-memory object.
var loaded = new CommonSettings(paths);
loaded.Load();
Console.WriteLine($"settings: {paths.GetConfigPath("commonsettings.json")} holds {loaded.Users.Count} user(s)");

var result = new LoginService(encryptor, loaded.Users).Login("admin", "admin123", out var message);
Console.WriteLine($"login: {result} ({message})");

internal sealed class GreetingModule : IModule
{
    public void Register(IServiceCollection services) => Console.WriteLine("module: registered");

    public Task Initialize(IServiceProvider serviceProvider) => Task.CompletedTask;

    public Task LazyLoadAsync(IServiceProvider serviceProvider) => Task.CompletedTask;
}

/// <summary>The application's own encryptor; a real one wraps the machine's encryption library.</summary>
internal sealed class DemoEncryptor : IEncryptor
{
    public string Encrypt(string password, string clearText) => clearText;

    public string Decrypt(string password, string cipherText) => cipherText;

    /// <summary>
    /// The hash is recomputed and compared as a string, so a null hashOfUser never matches.
    /// </summary>
    public bool Verify(string id, string password, string? hashOfUser = null) => hashOfUser == MakePasswordHash(id, password);

    public string ResetPassword(string id, string password, string creatorId, string creatorPassword, string hashOfCreator) =>
        MakePasswordHash(id, password);

    /// <summary>
    /// The id and password are concatenated, UTF-8 encoded and hashed; 32 SHA-256 bytes always give
    /// a 44-character Base64 string.
    /// </summary>
    public string MakePasswordHash(string id, string password) =>
        Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(id + password)));
}
