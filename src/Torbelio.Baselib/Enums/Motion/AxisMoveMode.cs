/*
 * Declares the two axis run modes, Auto and Manual, as BaseEnum instances with a code and
 * description. There is no Valid subset.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

/// <summary>
/// 轴运动模式
/// </summary>
/// <param name="code"></param>
/// <param name="desc"></param>
public class AxisMoveMode : BaseEnum
{
    public AxisMoveMode(string code, string desc) : base(code, desc)
    {
    }

    public static readonly AxisMoveMode Auto = new("Auto", "自动运行");
    public static readonly AxisMoveMode Manual = new("Manual", "手动运行");
}
