using Torbelio.Baselib.Model.Motion;
namespace Torbelio.Baselib.Config.Motion;

/// <summary>
/// 轴运动点位配置类，用于管理轴的运动参数和系统设置
/// </summary>
public class AxisPointSettings
{
    /// <summary>轴信息</summary>
    public AxisInfo Info { get; set; } = new();

    /// <summary>
    /// 轴限位
    /// </summary>
    public AxisLimit Limit { get; init; } = new();

    /// <summary>
    /// 轴运动速度
    /// </summary>
    public AxisVelocity Velocity { get; set; } = new();

    /// <summary>
    /// 轴回原点
    /// </summary>
    public AxisHoming Homing { get; set; } = new();

    /// <summary>
    /// 方法，用于克隆当前对象
    /// </summary>
    /// <returns>返回克隆的新对象实例</returns>
    public AxisPointSettings Clone()
    {
        // Limit, Velocity and Homing are copied here and Info below, so the clone shares no
        // object with the original.
        var clone = new AxisPointSettings { Limit = Limit.Clone(), Velocity = Velocity.Clone(), Homing = Homing.Clone() };

        // 深拷贝引用类型
        clone.Info = Info.Clone();

        return clone;
    }
}
