/*
 * Classifies lenses as BaseEnum instances with short codes such as FIXED or OSTL, covering basic,
 * telecentric, special, spectral and application types. Valid is rebuilt on each read and holds
 * only the three telecentric types, so every other type is reachable only through its field.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 镜头类型枚举
/// </summary>
public class LensType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的镜头类型
    /// </summary>
    public static IReadOnlyList<LensType> Valid =>
    [
        // 远心系列
        ObjectTelecentric,
        ImageTelecentric,
        DualTelecentric
    ];
    #region 静态实例
    // 基础类型
    public static readonly LensType FixedFocal = new("FIXED", "定焦镜头");
    /// <summary>
    /// Zoom and FixedFocal are the basic types, and neither is returned by Valid.
    /// </summary>
    public static readonly LensType Zoom = new("ZOOM", "变焦镜头");
        
    // 远心系列
    public static readonly LensType ObjectTelecentric = new("OSTL", "物方远心镜头");
    public static readonly LensType ImageTelecentric = new("ISTL", "像方远心镜头");
    /// <summary>
    /// DualTelecentric is the last of the three telecentric types that Valid returns.
    /// </summary>
    public static readonly LensType DualTelecentric = new("DTL", "双远心镜头");
        
    // 特殊类型
    public static readonly LensType Macro = new("MACRO", "微距镜头");
    public static readonly LensType Fisheye = new("FISHEYE", "鱼眼镜头");
    public static readonly LensType LineScan = new("LINESCAN", "线扫镜头");
        
    // 光谱类型
    public static readonly LensType Infrared = new("IR", "红外镜头");
    public static readonly LensType Ultraviolet = new("UV", "紫外镜头");
        
    // 应用类型
    public static readonly LensType HighResolution = new("HR", "高分辨率镜头");
    public static readonly LensType LargeFormat = new("LARGE", "大靶面镜头");
    #endregion
}
