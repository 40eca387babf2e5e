/*
 * Image-saving modes as BaseEnum members; only None is declared, with Value 0.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Common;

/// <summary>
/// 保存图像的方式
/// </summary>
public sealed class SaveImageType(string code, string desc) : BaseEnum(code, desc)
{
    public static readonly SaveImageType None = new("None", "不保存");
}
