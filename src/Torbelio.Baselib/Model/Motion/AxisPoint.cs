namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴运动点的完整描述：轴信息、限制、速度与回零参数。
/// </summary>
public class AxisPoint
{
    /// <summary>
    /// 轴基本信息。
    /// </summary>
    public AxisInfo Info { get; set; } = new();

    /// <summary>
    /// 运行安全限制。
    /// </summary>
    public AxisLimit Limit { get; init; } = new();

    /// <summary>
    /// 运行速度配置。
    /// </summary>
    public AxisVelocity Velocity { get; set; } = new();

    /// <summary>
    /// 回零参数集合。
    /// </summary>
    public AxisHoming Homing { get; set; } = new();

    /// <summary>
    /// 克隆当前轴点参数对象（轴基本信息为独立副本）。
    /// </summary>
    /// <returns>轴点参数副本。</returns>
    public AxisPoint Clone()
    {
        // Info, Limit, Velocity and Homing are all copied anew, so edits through the clone leave
        // the original as it was.
        AxisPoint clone = new AxisPoint { Limit = Limit.Clone(), Velocity = Velocity.Clone(), Homing = Homing.Clone() };
        clone.Info = Info.Clone();
        return clone;
    }
}
