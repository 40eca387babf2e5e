using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Db;

/// <summary>
/// SQLite日志模式枚举
/// </summary>
public class JournalMode(string code,string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// DELETE：传统的回滚日志模式
    /// </summary>
    public static readonly JournalMode Delete = new JournalMode("DELETE", "传统回滚日志模式");

    /// <summary>
    /// TRUNCATE：截断日志文件模式
    /// </summary>
    public static readonly JournalMode Truncate = new JournalMode("TRUNCATE", "截断日志文件模式");

    /// <summary>
    /// PERSIST：保留日志文件头
    /// </summary>
    public static readonly JournalMode Persist = new JournalMode("PERSIST", "保留日志文件头");

    /// <summary>
    /// MEMORY：内存日志
    /// </summary>
    public static readonly JournalMode Memory = new JournalMode("MEMORY", "内存日志");

    /// <summary>
    /// WAL：预写式日志
    /// </summary>
    public static readonly JournalMode Wal = new JournalMode("WAL", "预写式日志");

    /// <summary>
    /// OFF：关闭日志（不保证数据安全）
    /// </summary>
    public static readonly JournalMode Off = new JournalMode("OFF", "关闭日志");
}
