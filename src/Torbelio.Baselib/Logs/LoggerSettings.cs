/*
 * Holds logging options: console output and a global level, plus per-name levels that GetLogLevel
 * checks by exact key before falling back to LogLevel.
 */
using Serilog.Events;

namespace Torbelio.Baselib.Logs;

public class LoggerSettings
{
    public bool ConsoleLogging { get; set; } = true;
    public LogEventLevel LogLevel { get; set; } = LogEventLevel.Debug;

    public Dictionary<string, LogEventLevel> LogLevels { get; set; } = new();

    public LogEventLevel GetLogLevel(string namespaceName) =>
        LogLevels.TryGetValue(namespaceName, out var level) ? level : LogLevel;
}
