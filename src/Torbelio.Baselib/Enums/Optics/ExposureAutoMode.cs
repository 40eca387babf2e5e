/*
 * Gives the three auto-exposure settings as BaseEnum instances: Off for manual exposure, Once for
 * a single automatic adjustment and Continuous for ongoing adjustment.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class ExposureAutoMode(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly ExposureAutoMode Off = new("Off", "手动模式");
    public static readonly ExposureAutoMode Once = new("Once", "自动一次");
    public static readonly ExposureAutoMode Continuous = new("Continuous", "自动连续");
    #endregion
}
