/*
 * Declares the six axis directions, each passing 1 for positive and -1 for negative to the base.
 * The value's sign matches the direction named, and the axis letter appears only in the code.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class MoveDirection : BaseEnum
{
    public MoveDirection(string code, string desc, int value) : base(code, desc, value)
    {
    }

    public static readonly MoveDirection XPositive = new("XPositive", "X+方向", 1);
    public static readonly MoveDirection YPositive = new("YPositive", "Y+方向", 1);
    public static readonly MoveDirection ZPositive = new("ZPositive", "Z+方向", 1);
    public static readonly MoveDirection XNegative = new("XNegative", "X-方向", -1);
    public static readonly MoveDirection YNegative = new("YNegative", "Y-方向", -1);
    public static readonly MoveDirection ZNegative = new("ZNegative", "Z-方向", -1);
}
