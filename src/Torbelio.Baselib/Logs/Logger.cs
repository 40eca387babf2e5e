/*
 * Static front over Serilog. Each call finds its module from the caller's source path, which
 * CallerFilePath fills in at compile time, and checks that module's level in the settings given to
 * Init. It then writes with Module and SubModule attached as properties that LogConfigurator's
 * templates and file filters read. Until Init runs, every module is treated as Debug.
 */
using System.Runtime.CompilerServices;
using Serilog;

namespace Torbelio.Baselib.Logs;

public static class Logger
{
    /// <summary>
    /// Null until Init runs; every read uses ?. with Debug as the fallback.
    /// </summary>
    private static LoggerSettings _settings;

    public static void Init(LoggerSettings settings)
    {
        _settings = settings;
    }

    // ✅ 先执行日志写入，再执行业务逻辑（日志被级别过滤时业务逻辑照常执行）
    public static void Information(string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        Write(Serilog.Events.LogEventLevel.Information, $"ℹ️ {message}", subModule, callerFile);
        action?.Invoke();
    }

    public static void Debug(string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        Write(Serilog.Events.LogEventLevel.Debug, $"🐞 {message}", subModule, callerFile);
        action?.Invoke();
    }

    public static void Warning(string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        Write(Serilog.Events.LogEventLevel.Warning, $"⚠️ {message}", subModule, callerFile);
        action?.Invoke();
    }

    public static void Error(string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        Write(Serilog.Events.LogEventLevel.Error, $"❌ {message}", subModule, callerFile);
        action?.Invoke();
    }

    public static void Error(Exception ex, string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        WriteException(Serilog.Events.LogEventLevel.Error, ex, message, subModule, callerFile);
        action?.Invoke();
    }

    public static void Fatal(string message, string subModule = "", Action action = null,
        [CallerFilePath] string callerFile = "")
    {
        Write(Serilog.Events.LogEventLevel.Fatal, $"🔥 {message}", subModule, callerFile);
        action?.Invoke();
    }

    /// <summary>
    /// True when the caller's module is set to Debug or Verbose, or when Init has not run yet.
    /// </summary>
    public static bool IsDebug([CallerFilePath] string callerFile = "")
    {
        var module = GetModuleNameFromFilePath(callerFile);
        var level  = _settings?.GetLogLevel(module) ?? Serilog.Events.LogEventLevel.Debug;
        return level <= Serilog.Events.LogEventLevel.Debug;
    }
    
    private static bool Write(Serilog.Events.LogEventLevel level, string message, string subModule,
        string callerFile = "")
    {
        var module = GetModuleNameFromFilePath(callerFile);
        // Settings are looked up here by folder name, while LogConfigurator looks them up by
        // assembly name, so one key serves both only when the two names match.
        var minLevel = _settings?.GetLogLevel(module) ?? Serilog.Events.LogEventLevel.Debug;
        // This is the per-module check; Serilog's global switch can still drop the event
        // afterwards.
        if (level < minLevel)
            return false;

        // The leading space separates it in the "{Module}{SubModule}" template: "Torbelio.Vision"
        // plus "Camera" prints "Torbelio.Vision Camera". A null value also passes this test and
        // becomes a single space.
        if (subModule != "")
            subModule = $" {subModule}";

        // Module / SubModule 作为 Serilog 属性写入，Console 和 File 都直接读取
        Log.Logger
            .ForContext("Module", module)
            .ForContext("SubModule", subModule)
            .Write(level, message);

        return true;
    }
    
    /// <summary>
    /// The folder after the last "src": "C:\repo\src\Torbelio.Vision\A.cs" gives "Torbelio.Vision".
    /// A path with no "src" segment, or ending in "src", gives "unknown".
    /// </summary>
    private static string GetModuleNameFromFilePath(string filePath)
    {
        if (string.IsNullOrEmpty(filePath)) return "unknown";
        // Backslashes are turned into slashes so that Windows and Unix paths split the same way.
        var parts = filePath.Replace("\\", "/").Split('/');
        var srcIndex = Array.LastIndexOf(parts, "src");
        return srcIndex != -1 && srcIndex + 1 < parts.Length ? parts[srcIndex + 1] : "unknown";
    }

    private static bool WriteException(Serilog.Events.LogEventLevel level, Exception ex, string message,
        string subModule, string callerFile = "")
    {
        // Uses the same level check and SubModule spacing as Write. The exception goes into
        // Serilog's Exception slot, and its full type name goes into an ExceptionType property.
        var module= GetModuleNameFromFilePath(callerFile);
        var minLevel = _settings?.GetLogLevel(module) ?? Serilog.Events.LogEventLevel.Debug;
        if (level < minLevel) return false;

        if (subModule != "")
            subModule = $" {subModule}";

        Log.Logger
            .ForContext("Module", module)
            .ForContext("SubModule", subModule)
            .ForContext("ExceptionType", ex.GetType().FullName)
            .Write(level, ex, $"❌ {message}");

        return true;
    }
}
