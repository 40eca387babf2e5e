/*
 * Categorises camera faults as BaseEnum instances with a code and a Chinese description. Other is
 * the catch-all for faults that are not exposure, lost connection or frame loss.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CameraExceptionType(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly CameraExceptionType Exposure = new("Exposure", "曝光异常");
    public static readonly CameraExceptionType ConnectionLost = new("ConnectionLost", "连接丢失");
    public static readonly CameraExceptionType FrameLoss = new("FrameLoss", "帧丢失");
    public static readonly CameraExceptionType Other = new("Other", "其他异常");
    #endregion
}
