/*
 * Distinguishes CCD from CMOS camera sensors as two BaseEnum instances, each with a code and a
 * display description.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CameraSensorType(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly CameraSensorType Ccd = new("CCD", "CCD");
    public static readonly CameraSensorType Cmos = new("Cmos", "CMOS");
    #endregion
}
