/*
 * Material kinds as BaseEnum members; both get Value 0 from the two-argument constructor.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Common;

/// <summary>
/// 材质
/// </summary>
public sealed class MaterialType(string code, string desc) : BaseEnum(code, desc)
{
    public static readonly MaterialType Plastic = new("Plastic", "塑料");
    public static readonly MaterialType Glass = new("Glass", "玻璃");
}
