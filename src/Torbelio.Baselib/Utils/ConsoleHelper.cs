/*
 * Writes usage tables and status messages through Logger, marking each status message with a
 * symbol. Each status method sets the console foreground colour before the Logger call and resets
 * it right after, so later output goes back to the default colour.
 */
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Utils;

public static class ConsoleHelper
{

    /// <summary>
    /// 输出使用方法
    /// </summary>
    /// <param name="usageItems"></param>
    public static void ShowUsage(Dictionary<string, string> usageItems)
    {

        Logger.Information("用法:");
        foreach (var item in usageItems)
        {
            // The key is left-aligned and padded to 20 characters, so descriptions line up in one
            // column while keys stay shorter; a longer key pushes its description to the right.
            Logger.Information($"  {item.Key,-20} {item.Value}");
        }
    }

    /// <summary>
    /// 输出错误消息
    /// </summary>
    /// <param name="message"></param>
    public static void Error(string message)
    {
        Console.ForegroundColor = ConsoleColor.Red;
        // Errors go through Logger.Error, so they keep the error level as well as the red colour.
        Logger.Error("❌ " + message);
        Console.ResetColor();
    }

    /// <summary>
    /// 输出成功消息
    /// </summary>
    /// <param name="message"></param>
    public static void Success(string message)
    {
        Console.ForegroundColor = ConsoleColor.Green;
        Logger.Information("✅ " + message);
        Console.ResetColor();
    }

    /// <summary>
    /// 输出提示消息
    /// </summary>
    /// <param name="message"></param>
    public static void Info(string message)
    {
        Console.ForegroundColor = ConsoleColor.Cyan;
        Logger.Information("ℹ\uFE0F " + message);
        Console.ResetColor();
    }

    /// <summary>
    /// 输出警告消息
    /// </summary>
    /// <param name="message"></param>
    public static void Warning(string message)
    {
        Console.ForegroundColor = ConsoleColor.Yellow;
        // The warning prefix has two spaces after the symbol, unlike the other prefixes.
        Logger.Warning("⚠\uFE0F  " + message);
        Console.ResetColor();
    }
}
