/*
 * Describes one motion axis: its number, labels, motor type and drive mechanics. UnitPerPulse is
 * Lead / (PulsePerRevolution × GearRatio). For example, a lead of 5 with 1600 pulses and ratio 1
 * gives 0.003125 per pulse. With the default zero pulses the result is not a finite number.
 */
using Torbelio.Baselib.Enums.Motion;
using System;

namespace Torbelio.Baselib.Config.Motion;

public class AxisInfo : ICloneable
{
    /// <summary>物理轴号 0..N-1</summary>
    public int AxisNo { get; init; }

    /// <summary>名称：X/Y/PR/PT</summary>
    public string Name { get; set; } = string.Empty;

    public string Code { get; set; } = string.Empty;

    /// <summary>电机类型</summary>
    public MotorType Type { get; set; } = MotorType.Stepper;

    /// <summary>丝杆螺距（mm/rev）</summary>
    public double Lead { get; set; } = 0.0;

    /// <summary>整步脉冲数/转（例如 1600）</summary>
    public int PulsePerRevolution { get; set; } = 0;

    /// <summary>减速比（电机转1转，轴转多少）</summary>
    public double GearRatio { get; set; } = 1.0;
    // 计算属性：每脉冲的实际单位
    public double UnitPerPulse => Lead / (PulsePerRevolution * GearRatio);

    /// <summary>
    /// Copies every property into a new instance; they are all value types or strings, so the copy
    /// shares no mutable state with the source.
    /// </summary>
    public AxisInfo Clone() => new AxisInfo
    {
        AxisNo = AxisNo,
        Name = Name,
        Code = Code,
        Type = Type,
        Lead = Lead,
        PulsePerRevolution = PulsePerRevolution,
        GearRatio = GearRatio
    };

    /// <summary>
    /// Routes the non-generic ICloneable call to the typed Clone.
    /// </summary>
    object ICloneable.Clone() => Clone();
}
