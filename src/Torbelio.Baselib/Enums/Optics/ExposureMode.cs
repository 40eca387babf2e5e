/*
 * Holds the two exposure modes as BaseEnum instances: a timed exposure, or an exposure that lasts
 * for the trigger pulse width.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class ExposureMode(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly ExposureMode Timed = new("Timed", "定时曝光");
    public static readonly ExposureMode TriggerWidth = new("TriggerWidth", "触发宽度曝光"); 
    #endregion
}
