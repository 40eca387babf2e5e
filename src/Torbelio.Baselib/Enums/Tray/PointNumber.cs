/*
 * Names the three detection points P1 to P3, each with a code equal to its field name.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Tray;

public class PointNumber : BaseEnum
{
    public PointNumber(string code, string desc) : base(code, desc)
    {
    }


    public static readonly PointNumber P1 = new(nameof(P1), "检测点1");
    public static readonly PointNumber P2 = new(nameof(P2), "检测点2");
    public static readonly PointNumber P3 = new(nameof(P3), "检测点3");
}
