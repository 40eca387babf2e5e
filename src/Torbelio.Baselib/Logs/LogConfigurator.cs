/*
 * Sets up Serilog in two stages. Bootstrap installs an early logger for the console and an
 * asynchronous bootstrap.log. CreateLogger then replaces it with the application logger built from
 * LoggerSettings, which sends events to per-project files by their Module property and also to
 * all.log and error.log. Both stages take their minimum level from one static LevelSwitch, and
 * CreateLogger finishes by passing the settings to Logger.Init.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Torbelio.Baselib.Logs;

public class LogConfigurator
{
    /// <summary>
    /// Static and shared by both configurations. It starts at Debug for Bootstrap, and CreateLogger
    /// sets it to settings.LogLevel.
    /// </summary>
    private static readonly LoggingLevelSwitch LevelSwitch =
        new LoggingLevelSwitch(LogEventLevel.Debug);

    // ===== 模板 =====
    private const string COMPLETE_TEMPLATE =
        "[{Timestamp:HH:mm:ss} {Level:u3}] {Module}{SubModule} >> {Message:lj}{NewLine}{Exception}";

    private const string SIMPLE_TEMPLATE =
        "[{Timestamp:HH:mm:ss} {Level:u3}] {SubModule} >> {Message:lj}{NewLine}{Exception}";

    public static void Bootstrap()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;

        // Logs go to a "logs" folder beside the application folder: a base directory of /app/bin/
        // gives /app/logs.
        var logDir = Path.GetFullPath(Path.Combine(
            AppContext.BaseDirectory, "..", "logs"));
        Directory.CreateDirectory(logDir);

        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.ControlledBy(LevelSwitch)
            .MinimumLevel.Override("Microsoft", LogEventLevel.Warning)
            .MinimumLevel.Override("System", LogEventLevel.Warning)
            .WriteTo.Console(outputTemplate: COMPLETE_TEMPLATE)
            .WriteTo.Async(a => a.File(
                Path.Combine(logDir, "bootstrap.log"),
                outputTemplate: SIMPLE_TEMPLATE,
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7,
                fileSizeLimitBytes: 1073741824,  // 1GB
                shared: true
            ))
            .CreateLogger();

        Log.Information("Bootstrap 日志初始化完毕");
    }


    public static void CreateLogger(LoggerSettings settings)
    {
        var logDir = Path.GetFullPath(Path.Combine(
            AppContext.BaseDirectory, "..", "logs"));
        Directory.CreateDirectory(logDir);


        // This switch also caps every sink, so a project level below it has no effect. With
        // LogLevel Information and a project set to Debug, that project's Debug events are still
        // dropped.
        LevelSwitch.MinimumLevel = settings.LogLevel;

        var config = new LoggerConfiguration()
            .MinimumLevel.ControlledBy(LevelSwitch)
            .Enrich.FromLogContext();

        if (settings.ConsoleLogging)
            config.WriteTo.Console(restrictedToMinimumLevel: LogEventLevel.Information,
                outputTemplate: COMPLETE_TEMPLATE);

        // 加载时自动注册项目文件 Sink
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            // GetAssemblies returns only the assemblies loaded at this moment, so an assembly
            // loaded later gets no file of its own.
            var projectName = assembly.GetName().Name;
            // Only assemblies whose names start with "LanviRen" or "Torbelio" get a file.
            if (string.IsNullOrEmpty(projectName) || !IsProjectNamespace(projectName))
                continue;

            // 文件名：每个项目固定一个文件
            var logFileName = projectName.ToLower().Split('.').Last();

            // The file is named after the last dotted segment, so "Torbelio.Vision" writes
            // vision.log, and two projects with the same last segment share one file.
            var logLevel = settings.GetLogLevel(projectName);
            // The filter is a substring test on Module, so events whose Module merely contains the
            // project name also land in this file. Events without a Module property reach only the
            // console, all.log and error.log.
            config.WriteTo.Logger(lc => lc
                .Filter.ByIncludingOnly(e =>
                    e.Properties.TryGetValue("Module", out var m) &&
                    m.ToString().Contains(projectName))
                .WriteTo.File(
                    Path.Combine(logDir, $"{logFileName}.log"),
                    outputTemplate: SIMPLE_TEMPLATE,
                    restrictedToMinimumLevel: logLevel,
                    fileSizeLimitBytes: 100 * 1024 * 1024,
                    shared: true,
                    rollOnFileSizeLimit: true,
                    retainedFileCountLimit: 30,
                    rollingInterval: RollingInterval.Day
                ));
        }

        // 全局 all.log（所有项目汇总）
        config.WriteTo.File(
            Path.Combine(logDir, "all.log"),
            outputTemplate: COMPLETE_TEMPLATE,
            restrictedToMinimumLevel: settings.LogLevel,
            fileSizeLimitBytes: 100 * 1024 * 1024,
            shared: true,
            rollOnFileSizeLimit: true,
            retainedFileCountLimit: 30,
            rollingInterval: RollingInterval.Day
        );

        // 全局 error.log（Error 及以上，保留90天）
        config.WriteTo.File(
            Path.Combine(logDir, "error.log"),
            outputTemplate: COMPLETE_TEMPLATE,
            restrictedToMinimumLevel: LogEventLevel.Error,
            fileSizeLimitBytes: 1024 * 1024 * 1024,  // 1GB
            shared: true,
            rollOnFileSizeLimit: false,               // 不按大小滚动
            retainedFileCountLimit: 90,              // 保留90天
            rollingInterval: RollingInterval.Day
        );


        // The bootstrap logger is flushed and disposed first, so its async file sink lets go of
        // bootstrap.log before Log.Logger is replaced.
        Log.CloseAndFlush();
        Log.Logger = config.CreateLogger();

        // 初始化 Logger
        Logger.Init(settings);
        // Written directly without a Module property, so it reaches the console and all.log but no
        // project file.
        Log.Information("应用日志设置完毕");
    }

    // 判断是否属于本项目命名空间
    private static bool IsProjectNamespace(string projectName) =>
        projectName.StartsWith("LanviRen", StringComparison.OrdinalIgnoreCase)
        || projectName.StartsWith("Torbelio", StringComparison.OrdinalIgnoreCase);
}
