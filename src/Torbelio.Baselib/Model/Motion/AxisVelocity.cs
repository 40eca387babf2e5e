/*
 * Holds the speed, acceleration and deceleration settings of one axis in mm/s and mm/s^2.
 * RunVelocity picks the auto or manual speed, and Clone copies all seven values into a new
 * instance. Validate adjusts the values in place, and nothing checks them when they are set, so
 * the limits below hold only after Validate has run.
 */
namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴速度参数设置类
/// </summary>
public class AxisVelocity
{
    /// <summary>
    /// 最大速度 (mm/s)
    /// </summary>
    public double MaxVelocity { get; set; } = 1000;

    /// <summary>
    /// 自动运行速度 (mm/s)
    /// </summary>
    public double AutoRunVelocity { get; set; } = 50;

    /// <summary>
    /// 手动运行速度 (mm/s)
    /// </summary>
    public double ManualRunVelocity { get; set; } = 10;

    /// <summary>
    /// 回零快速速度 (mm/s)
    /// </summary>
    public double HomingFastVelocity { get; set; }

    /// <summary>
    /// 回零慢速速度 (mm/s)
    /// </summary>
    public double HomingSlowVelocity { get; set; }

    /// <summary>
    /// 加速度 (mm/s^2)
    /// </summary>
    public double Acceleration { get; set; } = 5000;

    /// <summary>
    /// 减速度 (mm/s^2)
    /// </summary>
    public double Deceleration { get; set; } = 5000;

    /// <summary>
    /// 获取运行速度（根据运行模式）
    /// </summary>
    /// <param name="isAutoRun">是否自动模式，true为自动速度，false为手动速度</param>
    /// <returns>返回对应运行模式的速度值</returns>
    public double RunVelocity(bool isAutoRun = true)
    {
        // Only an explicit false selects the manual speed, and the default argument gives the auto
        // speed.
        if (!isAutoRun)
        {
            return ManualRunVelocity;
        }

        return AutoRunVelocity;
    }

    /// <summary>
    /// 克隆速度参数对象（深拷贝）
    /// </summary>
    /// <returns>速度参数副本</returns>
    public AxisVelocity Clone()
    {
        var clone = new AxisVelocity
        {
            MaxVelocity = MaxVelocity,
            AutoRunVelocity = AutoRunVelocity,
            ManualRunVelocity = ManualRunVelocity,
            HomingFastVelocity = HomingFastVelocity,
            HomingSlowVelocity = HomingSlowVelocity,
            Acceleration = Acceleration,
            Deceleration = Deceleration
        };

        return clone;
    }

    /// <summary>
    /// 校验并修正速度和加速度参数，确保不超过最大速度且加速度为正
    /// </summary>
    public void Validate()
    {
        // Each speed is only capped from above: with MaxVelocity 1000 and AutoRunVelocity 1200,
        // AutoRunVelocity becomes 1000. Zero or negative speeds are left as they are.
        if (AutoRunVelocity > MaxVelocity)
        {
            AutoRunVelocity = MaxVelocity;
        }

        if (ManualRunVelocity > MaxVelocity)
        {
            ManualRunVelocity = MaxVelocity;
        }

        if (HomingFastVelocity > MaxVelocity)
        {
            HomingFastVelocity = MaxVelocity;
        }

        if (HomingSlowVelocity > MaxVelocity)
        {
            HomingSlowVelocity = MaxVelocity;
        }

        // A zero or negative acceleration falls back to 500, not to the property default of 5000,
        // and deceleration is handled the same way below.
        if (Acceleration <= 0)
        {
            Acceleration = 500;
        }

        if (Deceleration <= 0)
        {
            Deceleration = 500;
        }
    }
}
