/*
 * Declares the motor drive schemes as BaseEnum instances, plus a Valid subset.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class MotorDriveType : BaseEnum
{
    public MotorDriveType(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// Lists three of the five schemes in the order OpenLoop, ClosedLoop, SemiClosedLoop, which
    /// differs from the declaration order. ForceControl and MpcControl are left out.
    /// </summary>
    public static IReadOnlyList<MotorDriveType> Valid => [
        OpenLoop,
        ClosedLoop,
        SemiClosedLoop
    ];

    public static readonly MotorDriveType OpenLoop = new("OpenLoop", "开环驱动");
    public static readonly MotorDriveType SemiClosedLoop = new("SemiClosedLoop", "半闭环驱动");
    public static readonly MotorDriveType ClosedLoop = new("ClosedLoop", "闭环伺服驱动");
    public static readonly MotorDriveType ForceControl = new("ForceControl", "力控驱动");
    public static readonly MotorDriveType MpcControl = new("MPCControl", "模型预测控制");
}
