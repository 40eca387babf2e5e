namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴位置限制类
/// </summary>
public class AxisLimit
{
    /// <summary>
    /// 正向软限位位置 (mm)
    /// </summary>
    public double LimitPositive { get; set; } = 400;

    /// <summary>
    /// 负向软限位位置 (mm)
    /// </summary>
    public double LimitNegative { get; set; } = -400;

    /// <summary>
    /// 正向硬限位位置 (mm)
    /// </summary>
    public double HardLimitPositive { get; set; } = 450;

    /// <summary>
    /// 负向硬限位位置 (mm)
    /// </summary>
    public double HardLimitNegative { get; set; } = -450;

    /// <summary>
    /// 克隆位置限制对象（深拷贝）
    /// </summary>
    /// <returns>位置限制副本</returns>
    public AxisLimit Clone()
    {
        // All members are doubles, so the copy is fully independent.
        var clone = new AxisLimit
        {
            LimitPositive = LimitPositive,
            LimitNegative = LimitNegative,
            HardLimitPositive = HardLimitPositive,
            HardLimitNegative = HardLimitNegative
        };

        return clone;
    }
}
