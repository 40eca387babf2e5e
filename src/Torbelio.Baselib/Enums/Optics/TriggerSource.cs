/*
 * Declares the trigger sources None, Software and Line0 through Line3 as BaseEnum instances with a
 * code and description. No numeric value ties them to a line number.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class TriggerSource : BaseEnum
{
    public TriggerSource(string code, string desc) : base(code, desc)
    {
    }

    public static readonly TriggerSource None = new("None", "无触发");
    public static readonly TriggerSource Line0 = new("Line0", "线路0");
    public static readonly TriggerSource Line1 = new("Line1", "线路1");
    public static readonly TriggerSource Software = new("Software", "软触发");
    public static readonly TriggerSource Line2 = new("Line2", "线路2");
    public static readonly TriggerSource Line3 = new("Line3", "线路3");
}
