/*
 * Lists light source types as BaseEnum instances. Valid is rebuilt on each read and offers only
 * ring, backlight and coaxial lights.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 光源类型枚举。
/// </summary>
public class LightSourceType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的光源类型（公开可选的工业光源）
    /// </summary>
    public static IReadOnlyList<LightSourceType> Valid =>
    [
        // 常用工业光源
        Ring,
        Backlight,
        Coaxial
    ];
    #region 静态实例
    /// <summary>
    /// LED is not in Valid, so it is reachable only through this field.
    /// </summary>
    public static readonly LightSourceType Led = new("LED", "LED光源");
    /// <summary>
    /// 环形光源
    /// </summary>
    public static readonly LightSourceType Ring = new("Ring", "环形光源");
    /// <summary>
    /// 背光
    /// </summary>
    public static readonly LightSourceType Backlight = new("Backlight", "背光源");
    /// <summary>
    /// 同轴光源
    /// </summary>
    public static readonly LightSourceType Coaxial = new("Coaxial", "同轴光源");
    public static readonly LightSourceType Strobe = new("Strobe", "闪光光源");
    /// <summary>
    /// None stands for having no light source; like Strobe, it is left out of Valid.
    /// </summary>
    public static readonly LightSourceType None = new("None", "无光源");
    #endregion
}
