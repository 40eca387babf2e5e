using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 光源品牌枚举类型。
/// </summary>
public class LightBrand(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的光源品牌
    /// </summary>
    public static IReadOnlyList<LightBrand> Valid =>
    [
        // 中国品牌
        Daheng,      // 大恒光电
        Hikvision,   // 海康威视
        Lightech,    // 力创光电
    ];
    #region 静态实例   
    // 中国品牌
    public static readonly LightBrand Torbelio = new("Torbelio", "示例光电（中国）");
    /// <summary>
    /// Light-source brands. Valid lists only Daheng, Hikvision and Lightech. Torbelio, Lano and
    /// None are lookup-only.
    /// </summary>
    public static readonly LightBrand Daheng = new("Daheng", "大恒光电（中国）");
    public static readonly LightBrand Hikvision = new("Hikvision", "海康威视（中国）");
    public static readonly LightBrand Lano = new("Lano", "朗诺光电（中国）");
    public static readonly LightBrand Lightech = new("Lightech", "力创光电（中国）");
    /// <summary>
    /// None stands for no vendor.
    /// </summary>
    public static readonly LightBrand None = new("None", "无厂商");
    #endregion
}
