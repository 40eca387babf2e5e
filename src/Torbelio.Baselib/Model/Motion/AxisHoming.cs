using Torbelio.Baselib.Enums.Motion;

namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴回零配置
/// </summary>
public class AxisHoming
{
    /// <summary>
    /// 回零模式
    /// </summary>
    public HomingMode Mode { get; set; } = HomingMode.MoveToZero;

    /// <summary>
    /// 回零方向
    /// </summary>
    public HomingDirection HomingDirection { get; set; } = HomingDirection.Positive;

    /// <summary>
    /// 回零绝对位置
    /// </summary>
    public double HomePosition { get; set; }

    /// <summary>
    /// 目标绝对位置
    /// </summary>
    public double TargetPosition { get; set; }

    /// <summary>
    /// 回零偏移量
    /// </summary>
    public double HomeOffset { get; set; }

    /// <summary>
    /// 回零IO状态
    /// </summary>
    public string[] HomeIoName { get; set; } = [];

    /// <summary>
    /// 到位IO状态
    /// </summary>
    public string[] TargetIoName { get; set; } = [];

    /// <summary>
    /// 必须回零标志：true表示该轴必须完成回零才能使用
    /// </summary>
    public bool HasMustHome { get; set; } = false;

    /// <summary>
    /// 克隆回零配置对象
    /// </summary>
    /// <returns>回零配置副本</returns>
    public AxisHoming Clone()
    {
        // The two arrays are copied, so changing an element in the clone leaves the source as is.
        var clone = new AxisHoming
        {
            Mode = Mode,
            HomingDirection = HomingDirection,
            HomePosition = HomePosition,
            TargetPosition = TargetPosition,
            HomeOffset = HomeOffset,
            HasMustHome = HasMustHome,
            HomeIoName = [.. HomeIoName],
            TargetIoName = [.. TargetIoName]
        };

        return clone;
    }
}
