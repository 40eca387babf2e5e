/*
 * Describes how a lens is focused as three BaseEnum instances with codes and Chinese descriptions:
 * fixed focal length, manual focusing or autofocus.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 镜头调焦方式
/// </summary>
public class FocusType(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly FocusType Fixed = new("Fixed", "固定焦距");
    public static readonly FocusType Manual = new("Manual", "手动调焦");
    public static readonly FocusType Auto = new("Auto", "自动对焦");
    #endregion
}
