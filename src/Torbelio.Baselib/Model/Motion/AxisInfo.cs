using Torbelio.Baselib.Enums.Motion;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴信息类
/// </summary>
public class AxisInfo : ICloneable
{
    /// <summary>
    /// 轴号 (0开始)
    /// </summary>
    public int AxisNo { get; init; }

    /// <summary>
    /// 轴名称
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 轴代码
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// 轴类型
    /// </summary>
    public MotorType Type { get; set; } = MotorType.Stepper;

    /// <summary>
    /// 轴节距 (mm/rev)
    /// </summary>
    public double Lead { get; set; }

    /// <summary>
    /// 轴每转脉冲数
    /// </summary>
    public int PulsePerRevolution { get; set; }

    /// <summary>
    /// 齿轮比
    /// </summary>
    public double GearRatio { get; set; } = 1.0;

    /// <summary>
    /// 轴分辨率 (mm/pulse) = Lead / (PulsePerRevolution * GearRatio)
    /// </summary>
    [JsonIgnore]
    public double UnitPerPulse => Lead / (PulsePerRevolution * GearRatio);

    /// <summary>
    /// 浅拷贝：复制该轴的信息
    /// </summary>
    /// <returns>浅拷贝后的实例</returns>
    object ICloneable.Clone() => Clone();

    /// <summary>
    /// 浅拷贝：复制该轴的信息
    /// </summary>
    /// <returns>浅拷贝后的实例</returns>
    public AxisInfo Clone()
    {
        // All members are values or strings, so the copy is independent despite being described as
        // shallow.
        var clone = new AxisInfo
        {
            AxisNo = AxisNo,
            Name = Name,
            Code = Code,
            Type = Type,
            Lead = Lead,
            PulsePerRevolution = PulsePerRevolution,
            GearRatio = GearRatio
        };

        // UnitPerPulse is not stored and follows from the copied fields; for example a Lead of 10
        // over 10,000 pulses with a GearRatio of 1 gives 0.001 mm/pulse. With a PulsePerRevolution
        // of 0 it yields Infinity or NaN rather than throwing.
        return clone;
    }
}
