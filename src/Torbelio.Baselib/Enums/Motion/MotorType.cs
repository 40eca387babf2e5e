/*
 * Declares motor kinds as BaseEnum instances that, unlike most enums here, pass a number to the
 * base. The numbers run from 0 to 4 in declaration order.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class MotorType : BaseEnum
{
    public MotorType(string code, string desc, int value) : base(code, desc, value)
    {
    }

    /// <summary>
    /// Only Stepper (0) and Servo (1) are in the Valid list.
    /// </summary>
    public static IReadOnlyList<MotorType> Valid =>
    [
        Stepper,
        Servo,
    ];

    public static readonly MotorType Stepper = new("Stepper", "步进电机", 0);

    public static readonly MotorType Servo = new("Servo", "伺服电机", 1);

    public static readonly MotorType Ac = new("AC", "交流电机", 2);

    public static readonly MotorType Dc = new("DC", "直流电机", 3);

    public static readonly MotorType Linear = new("Linear", "直线电机", 4);
}
