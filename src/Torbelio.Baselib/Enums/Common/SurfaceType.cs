/*
 * Workpiece surfaces whose explicit Value lets OfValue map 0 to Front and 1 to Back.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Common;

/// <summary>
/// 工件表面：正面 0，背面 1
/// </summary>
public sealed class SurfaceType(string code, string desc, int value) : BaseEnum(code, desc, value)
{
    public static readonly SurfaceType Front = new("Front", "正面", 0);
    public static readonly SurfaceType Back = new("Back", "背面", 1);
}
