using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// Camera acquisition modes. The codes are plain strings, so lookups depend on their exact
/// spelling.
/// </summary>
public class AcquisitionMode(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly AcquisitionMode Continuous = new("Continuous", "连续采集");
    public static readonly AcquisitionMode SingleFrame = new("SingleFrame", "单帧采集");
    public static readonly AcquisitionMode MultiFrame = new("MultiFrame", "多帧采集");
    #endregion
}
