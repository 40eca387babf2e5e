/*
 * Maps a shutter mode to its byte code: Global is 0, Rolling is 1, and any other value is 0xFF.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Extensions.Optics;

/// <summary>
/// 快门模式扩展方法
/// </summary>
public static class ShutterModeExtensions
{
    public static byte ToByte(this ShutterMode mode)
    {
        byte result;
        if (mode == ShutterMode.Global) result     = 0;
        else if (mode == ShutterMode.Rolling) result = 1;
        else result                                = 0xFF;
        return result;
    }
}
