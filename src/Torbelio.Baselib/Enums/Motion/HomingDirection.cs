/*
 * Declares the two homing directions, Positive and Negative, as BaseEnum instances with a code and
 * description and no numeric value.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class HomingDirection : BaseEnum
{
    public HomingDirection(string code, string desc) : base(code, desc)
    {
    }

    public static readonly HomingDirection Positive = new("Positive", "正向");
    public static readonly HomingDirection Negative = new("Negative", "反向");
}
