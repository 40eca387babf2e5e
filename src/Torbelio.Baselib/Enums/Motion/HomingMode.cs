/*
 * Declares the axis homing methods as BaseEnum instances, with a Valid list restricted to some of
 * them.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class HomingMode : BaseEnum
{
    public HomingMode(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// Only MoveToZero and OriginSensor are returned. The four other modes are declared but left
    /// out, and the list is rebuilt on each read.
    /// </summary>
    public static IReadOnlyList<HomingMode> Valid => [
        MoveToZero,
        OriginSensor
    ];

    public static readonly HomingMode MoveToZero = new("MoveToZero", "直接运动到坐标0");
    public static readonly HomingMode OriginSensor = new("OriginSensor", "原点开关回零");
    public static readonly HomingMode EncoderZ = new("EncoderZ", "编码器Z相回零");
    public static readonly HomingMode OriginWithIndex = new("OriginWithIndex", "原点开关和编码器Z相组合回零");
    public static readonly HomingMode LimitSwitch = new("LimitSwitch", "限位开关回零");
    public static readonly HomingMode HardStop = new("HardStop", "步进电机撞挡回零");
}
