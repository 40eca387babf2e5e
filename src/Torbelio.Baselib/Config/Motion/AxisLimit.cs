/*
 * Stores an axis's soft limits (±400 mm by default) and its wider hard limits (±450 mm). No code
 * here checks that the soft limits lie inside the hard limits.
 */
namespace Torbelio.Baselib.Config.Motion;

public class AxisLimit
{
    /// <summary>
    /// 正向软限位（单位：mm）
    /// </summary>
    public double LimitPositive { get; set; } = 400;

    /// <summary>
    /// 负向软限位（单位：mm）
    /// </summary>
    public double LimitNegative { get; set; } = -400;

    /// <summary>
    /// 正向硬限位（急停位置，单位：mm）
    /// </summary>
    public double HardLimitPositive { get; set; } = 450;

    /// <summary>
    /// 负向硬限位（急停位置，单位：mm）
    /// </summary>
    public double HardLimitNegative { get; set; } = -450;

    /// <summary>
    /// All four fields are doubles, so a member-wise copy gives an instance that shares no state
    /// with the original.
    /// </summary>
    public AxisLimit Clone() => new ()
    {
        LimitPositive = LimitPositive,
        LimitNegative = LimitNegative,
        HardLimitPositive = HardLimitPositive,
        HardLimitNegative = HardLimitNegative
    };
}
