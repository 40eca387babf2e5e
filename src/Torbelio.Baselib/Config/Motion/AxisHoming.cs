using Torbelio.Baselib.Enums.Motion;
namespace Torbelio.Baselib.Config.Motion;

/// <summary>
/// Homing parameters for one axis. HomePosition, TargetPosition and HomeOffset default to 0.
/// </summary>
public class AxisHoming
{
    public HomingMode Mode { get; set; } = HomingMode.MoveToZero;

    public HomingDirection HomingDirection { get; set; } = HomingDirection.Positive;

    public double HomePosition { get; set; }        // 原点位

    public double TargetPosition { get; set; }      // 目标位

    public double HomeOffset { get; set; }          // 原点偏移

    public bool HasMustHome { get; set; }

    /// <summary>
    /// 轴回原点所需的IO名称列表，用于限位、传感器等相关IO的映射和检测
    /// </summary>
    public string[] HomeIoName { get; set; } = [];

    /// <summary>
    /// 轴移动到目标位置所需的IO名称列表，用于目标位置传感器或到位信号的检测
    /// </summary>
    public string[] TargetIoName { get; set; } = [];

    /// <summary>
    /// The enum and double fields are copied by value, and HomeIoName and TargetIoName into new
    /// arrays, so the copy and the original share nothing.
    /// </summary>
    public AxisHoming Clone()
    {
        return new AxisHoming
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
    }
}
