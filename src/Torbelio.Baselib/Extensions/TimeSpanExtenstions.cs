/*
 * Reads a TimeSpan in the unit named by a TimeUnit's Code. Matching is exact and case-sensitive,
 * and any unknown code falls back to seconds.
 */
using Torbelio.Baselib.Enums.Common;

namespace Torbelio.Baselib.Extensions;

public static class TimeSpanExtenstions
{
    public static double ToTime(this TimeSpan timeSpan, TimeUnit timeUnit) => timeUnit.Code switch
    {
        "ticks"        => timeSpan.Ticks,
        "Seconds"      => timeSpan.TotalSeconds,
        "Milliseconds" => timeSpan.TotalMilliseconds,
        "Microseconds" => timeSpan.TotalMicroseconds,
        "Nanoseconds"  => timeSpan.TotalNanoseconds,
        _              => timeSpan.TotalSeconds
    };

    /// <summary>
    /// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
    /// </summary>
    public static long ToTimeRound(this TimeSpan timeSpan, TimeUnit timeUnit) =>
        (long)Math.Round(ToTime(timeSpan, timeUnit));
}
