/*
 * Declares the two trigger mode settings, Off and On, as BaseEnum instances with a code and
 * description.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class TriggerMode : BaseEnum
{
    public TriggerMode(string code, string desc) : base(code, desc)
    {
    }

    public static readonly TriggerMode Off = new("Off", "关闭");
    public static readonly TriggerMode On = new("On", "开启");
}
