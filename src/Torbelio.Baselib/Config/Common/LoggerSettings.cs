/*
 * Holds logging switches: a console flag, a global default level, and per-namespace overrides.
 * GetLogLevel resolves the level for one namespace from them.
 */
using Serilog.Events;
namespace Torbelio.Baselib.Config.Common;

public class LoggerSettings
{
    /// <summary>控制台日志输出开关</summary>
    public bool ConsoleLogging { get; set; } = true;

    /// <summary>全局默认日志级别</summary>
    public LogEventLevel LogLevel { get; set; } = LogEventLevel.Debug;

    /// <summary>各命名空间独立日志级别配置</summary>
    public Dictionary<string, LogEventLevel> LogLevels { get; set; } = new();

    /// <summary>
    ///     根据命名空间获取配置的日志级别
    ///     若未配置则返回全局默认级别
    /// </summary>
    /// <param name="namespaceName">要查询的日志命名空间</param>
    /// <returns>对应的日志事件级别</returns>
    public LogEventLevel GetLogLevel(string namespaceName)
    {
        // The key must match exactly, and the default comparer is case-sensitive. For example,
        // with only "A.B" set to Warning, a query for "A.B.C" returns LogLevel, because no prefix
        // matching is done.
        return LogLevels.TryGetValue(namespaceName, out var level) ? level : LogLevel;
    }
}
