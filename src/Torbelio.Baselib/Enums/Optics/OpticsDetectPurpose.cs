/*
 * Names what an optical check measures, as BaseEnum instances: exposure time including the target
 * gray level, or object distance.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class OpticsDetectPurpose(string code, string desc) : BaseEnum(code, desc)
{    
    #region 静态实例
    public static readonly OpticsDetectPurpose Exposure = new("Exposure", "曝光时间检测(包含目标灰度)");
    public static readonly OpticsDetectPurpose ObjectDistance = new("ObjectDistance", "物距检测");
        #endregion
}
