/*
 * Init-only save-buffer configuration: on/off switch, byte budget, take wait, stats-log interval,
 * and weight, overflow policy and JPEG quality for each of the Ng, Ok and Full categories. The
 * indexer maps a SaveCategory to its category settings.
 */
using Torbelio.Baselib.Enums.Common;

namespace Torbelio.Baselib.Config.Common;

public sealed class SaveBufferConfig
{
    public bool Enabled { get; init; } = true;
    /// <summary>
    /// 2147483648 is 2^31 bytes.
    /// </summary>
    public long BytesBudget { get; init; } = 2147483648; // 2 GB
    public int TakeWaitMs { get; init; } = 500;
    public int StatsLogIntervalSec { get; init; } = 60;
    /// <summary>
    /// Ng gets the largest weight and is the only default category set to EvictOthers; Ok and Full
    /// drop on overflow.
    /// </summary>
    public SaveCategoryConfig Ng { get; init; } = new()
    {
        Weight = 1.0,
        Overflow = OverflowPolicy.EvictOthers,
        JpegQuality = 100
    };
    public SaveCategoryConfig Ok { get; init; } = new()
    {
        Weight = 0.2,
        Overflow = OverflowPolicy.Drop,
        JpegQuality = 100
    };
    public SaveCategoryConfig Full { get; init; } = new()
    {
        Weight = 0.005,
        Overflow = OverflowPolicy.Drop,
        JpegQuality = 100
    };

    /// <summary>
    /// The match is on the Code string, not on the instance, so any category whose code is not Ng,
    /// Ok or Full throws NotSupportedException.
    /// </summary>
    public SaveCategoryConfig this[SaveCategory c] => c.Code switch
    {
        "Ng" => Ng,
        "Ok" => Ok,
        "Full" => Full,
        _ => throw new NotSupportedException($"不支持保存类别: {c.Code}")
    };
}

public sealed class SaveCategoryConfig
{
    public double Weight { get; init; } = 1.0;
    public OverflowPolicy Overflow { get; init; } = OverflowPolicy.Drop;
    public int JpegQuality { get; init; } = 100;
}
