/*
 * Declares the target sizes in inches as BaseEnum instances whose codes are fraction strings such
 * as 2/3in, not the field names.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class TargetSize : BaseEnum
{
    public TargetSize(string code, string desc) : base(code, desc)
    {
    }

    public static readonly TargetSize OneInch = new("1in", "1英寸");
    public static readonly TargetSize TwoThirdInch = new("2/3in", "2/3英寸");
    public static readonly TargetSize HalfInch = new("1/2in", "1/2英寸");
    public static readonly TargetSize ThirdInch = new("1/3in", "1/3英寸");
    public static readonly TargetSize QuarterInch = new("1/4in", "1/4英寸");
}
