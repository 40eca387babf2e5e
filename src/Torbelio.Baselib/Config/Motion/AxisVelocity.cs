/*
 * Keeps an axis's speed and acceleration parameters. RunVelocity picks the automatic or manual run
 * speed, and Clone copies all seven values. Validate corrects the values in place: it caps the
 * speeds at MaxVelocity and replaces a non-positive acceleration or deceleration with 500.
 */
namespace Torbelio.Baselib.Config.Motion;

public class AxisVelocity
{
    public double MaxVelocity { get; set; } = 1000;

    public double AutoRunVelocity { get; set; } = 50;

    public double ManualRunVelocity { get; set; } = 10;

    public double HomingFastVelocity { get; set; }

    public double HomingSlowVelocity { get; set; }

    public double Acceleration { get; set; } = 5000;

    public double Deceleration { get; set; } = 5000;

    /// <summary>
    /// Defaults to automatic mode. RunVelocity() returns AutoRunVelocity (50 by default), and
    /// RunVelocity(false) returns ManualRunVelocity (10 by default).
    /// </summary>
    public double RunVelocity(bool isAutoRun = true)
    {
        if (!isAutoRun) return ManualRunVelocity;

        return AutoRunVelocity;
    }

    /// <summary>
    /// 克隆当前对象的副本并返回新的实例
    /// </summary>
    /// <returns>包含相同数值属性的新AxisVelocity对象</returns>
    public AxisVelocity Clone()
    {
        return new AxisVelocity
        {
            MaxVelocity = MaxVelocity,
            AutoRunVelocity = AutoRunVelocity,
            ManualRunVelocity = ManualRunVelocity,
            HomingFastVelocity = HomingFastVelocity,
            HomingSlowVelocity = HomingSlowVelocity,
            Acceleration = Acceleration,
            Deceleration = Deceleration
        };
    }

    /// <summary>
    /// Speeds are only capped from above, and zero or negative speeds pass unchanged. For example,
    /// with MaxVelocity 1000 and AutoRunVelocity 1200, AutoRunVelocity becomes 1000.
    /// </summary>
    public void Validate()
    {
        // 修正运行速度（自动 / 手动）
        if (AutoRunVelocity > MaxVelocity)
            AutoRunVelocity = MaxVelocity;
        if (ManualRunVelocity > MaxVelocity)
            ManualRunVelocity = MaxVelocity;

        // 修正回零速度（快 / 慢）
        if (HomingFastVelocity > MaxVelocity)
            HomingFastVelocity = MaxVelocity;
        if (HomingSlowVelocity > MaxVelocity)
            HomingSlowVelocity = MaxVelocity;

        // 加速度 / 减速度 最小值保护（防止控制卡分母为 0）
        if (Acceleration <= 0) Acceleration = 500; // 推荐工业安全值
        // Acceleration and deceleration get a floor only; large values are kept as set.
        if (Deceleration <= 0) Deceleration = 500;
    }

}
