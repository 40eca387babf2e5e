/*
 * Time units whose Desc is the unit symbol, so ToString gives it, e.g. "ms" for Milliseconds.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Common;

/// <summary>
/// 时间单位，Desc 为单位符号
/// </summary>
public sealed class TimeUnit(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// OfCode compares codes with ==, so only lowercase "ticks" finds this member.
    /// </summary>
    public static readonly TimeUnit Ticks = new("ticks", "ticks");
    public static readonly TimeUnit Seconds = new("Seconds", "s");
    public static readonly TimeUnit Milliseconds = new("Milliseconds", "ms");
    public static readonly TimeUnit Microseconds = new("Microseconds", "μs");
    public static readonly TimeUnit Nanoseconds = new("Nanoseconds", "ns");
}
