using Serilog.Events;

namespace Torbelio.Baselib.Config;

/// <summary>
/// 日志配置
/// </summary>
public class LoggerSettings
{
    /// <summary>
    /// 是否启用控制台日志记录
    /// </summary>
    public bool ConsoleLogging { get; set; } = true;

    /// <summary>
    /// 全局默认日志级别
    /// </summary>
    public LogEventLevel LogLevel { get; set; } = LogEventLevel.Debug;

    /// <summary>
    /// 各命名空间的日志级别覆盖配置
    /// </summary>
    /// <example>
    /// "LogLevels": {
    ///   "Torbelio.Baselib.Services.InspectService": "Debug",
    ///   "Microsoft": "Warning",
    ///   "System": "Error"
    /// }
    /// </example>
    public Dictionary<string, LogEventLevel> LogLevels { get; set; } = [];

    /// <summary>
    /// 根据命名空间获取对应的日志级别
    /// </summary>
    /// <param name="namespaceName">完整的命名空间名称(例如: "Torbelio.Baselib.Services.ProcessService")</param>
    /// <returns>匹配到的日志级别，如果没有匹配则返回全局级别(LogLevel)</returns>
    public LogEventLevel GetLogLevel(string namespaceName)
    {
        // Only an exact key match counts. A parent namespace such as "Microsoft" does not cover
        // "Microsoft.Extensions", which falls back to LogLevel.
        return LogLevels.TryGetValue(namespaceName, out LogEventLevel level)
            ? level
            : LogLevel;
    }
}
