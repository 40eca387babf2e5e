using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 镜头品牌枚举
/// </summary>
public class LensBrand(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    /// <summary>
    /// Lens brands. No Valid list is defined here, so every instance is looked up only by its code.
    /// </summary>
    public static readonly LensBrand Zlkc = new("ZLKC", "中联科创");
    /// <summary>
    /// Computar - 日本品牌
    /// </summary>
    public static readonly LensBrand Computar = new("Computar", "Computar（日本）");

    /// <summary>
    /// Kowa - 日本品牌
    /// </summary>
    public static readonly LensBrand Kowa = new("Kowa", "Kowa（日本）");

    /// <summary>
    /// Tamron - 日本品牌
    /// </summary>
    public static readonly LensBrand Tamron = new("Tamron", "Tamron（日本）");

    /// <summary>
    /// Schneider-Optics - 德国品牌
    /// </summary>
    public static readonly LensBrand Schneider = new("Schneider", "Schneider（德国）");

    /// <summary>
    /// Edmund Optics - 美国品牌
    /// </summary>
    public static readonly LensBrand EdmundOptics = new("EdmundOptics", "Edmund Optics（美国）");

    /// <summary>
    /// 海康威视镜头品牌
    /// </summary>
    public static readonly LensBrand Hikvision = new("Hikvision", "海康威视");

    /// <summary>
    /// Basler镜头品牌
    /// </summary>
    public static readonly LensBrand Basler = new("Basler", "Basler（德国）");

    /// <summary>
    /// Zeiss镜头品牌
    /// </summary>
    public static readonly LensBrand Zeiss = new("Zeiss", "Zeiss（德国）");
    #endregion
}
