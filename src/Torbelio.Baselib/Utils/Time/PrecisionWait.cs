/*
 * Busy-waits for a given number of milliseconds by polling Stopwatch timestamps, keeping the
 * thread on the CPU instead of sleeping. Spin validates the input, converts it to ticks rounded
 * up, and spins until the deadline tick.
 */
using System.Diagnostics;

namespace Torbelio.Baselib.Utils.Time;

public static class PrecisionWait
{
    /// <summary>
    /// 精确延时:基于 Stopwatch 时间戳忙等,直到到达精确时刻
    /// waitMs: 必须等待的最小毫秒数(可为fractional)
    /// </summary>
    public static void Spin(double waitMs)
    {
        ValidateWaitMs(waitMs);

        // A zero wait returns before reading the clock.
        if (waitMs == 0) return;

        // Stopwatch时间戳:系统运行以来的时间计数,单位是 tick(计数单位),不是毫秒
        long start = Stopwatch.GetTimestamp();

        // GetTimestamp是 tick 单位:tick数 = ms数 * (tick/秒) / 1000
        // Stopwatch.Frequency即tick/秒
        long elapsed = checked((long)Math.Ceiling(waitMs * Stopwatch.Frequency / 1000.0));


        // Example: with a Frequency of 10,000,000 ticks per second, 1.5 ms gives 15,000 ticks.
        // checked makes an overflowing deadline throw OverflowException instead of wrapping to a
        // past value.
        long deadline = checked(start + elapsed);

        while (Stopwatch.GetTimestamp() < deadline)
        {
            // 足够小,小于当前系统精度(16ms),而且不释放当前 CPU
            Thread.SpinWait(10);
        }
    }

    private static void ValidateWaitMs(double waitMs)
    {
        // NaN and both infinities fail IsFinite, so only finite values of zero or more pass.
        if (!double.IsFinite(waitMs) || waitMs < 0)
        {
            throw new ArgumentOutOfRangeException(
                nameof(waitMs),
                "等待时间必须是有限的非负数。");
        }
    }
}
