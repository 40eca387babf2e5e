/*
 * Declares the three save categories as BaseEnum instances with a code, a description and an
 * Index: Ng 0, Ok 1, Full 2.
 */
namespace Torbelio.Baselib.Enums.Common;

using Torbelio.Baselib.Enums.Core;
public sealed class SaveCategory(string code, string desc, int index) : BaseEnum(code, desc)
{
    public int Index { get; } = index;
    public static readonly SaveCategory Ng = new("Ng", "不良图", 0);
    public static readonly SaveCategory Ok = new("Ok", "良品图", 1);
    public static readonly SaveCategory Full = new("Full", "全图", 2);
}
