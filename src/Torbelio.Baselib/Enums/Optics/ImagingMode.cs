using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 成像方式枚举。
/// 参考：
/// https://mvtech.zendesk.com/hc/en-001/articles/4648233808018-What-are-the-different-section-imaging-modes
/// </summary>
public class ImagingMode(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的成像方式（仅彩色/黑白）
    /// </summary>
    public static IReadOnlyList<ImagingMode> Valid =>
    [
        Monochrome,
        Color
    ];
    #region 静态实例
    /// <summary>
    /// Valid offers only Monochrome and Color. The Bayer, multispectral and hyperspectral modes can
    /// be looked up by code but are not listed as choices.
    /// </summary>
    public static readonly ImagingMode Monochrome = new("MONO", "黑白");
    // 彩色的几种方式
    /// <summary>
    /// 标准彩色，把传感器中的每个像素转换为一个 RGB 像素。
    /// 因此每个像素都需要被计算。相机输出的分辨率是传感器的分辨率，
    /// 因此是最大可用的成像方式。标准彩色图像最常用的图像格式，
    /// 彩色图像质量：RGB (1280*1024)
    /// </summary>
    public static readonly ImagingMode Color = new("COLOR", "标准彩色");

    /// <summary>
    /// 拜尔彩色：Bayer RGGB
    /// 在拜尔彩色插值后，没有一行或一列是被漏掉的。
    /// Sony CCD宏观传感器CCD_G系列，Bayer RGGB
    /// 彩色图像质量：RGB (1600*1200)
    /// </summary>
    public static readonly ImagingMode BayerRggb = new("RGGB", "RGGB彩色");

    /// <summary>
    /// 转置后的拜耳彩色：Bayer GBRG
    /// 在拜耳彩色插值后，没有一行或一列是被漏掉的。
    /// Kodak 线阵 CCD LINESCAN150KAI-02150-AADA，Bayer GBRG
    /// 彩色图像质量：RGB（2160*1）
    /// </summary>
    public static readonly ImagingMode BayerGbrg = new("GBRG", "GBRG彩色");

    /// <summary>
    /// 多光谱彩色：Multispectral；
    /// 这种彩色的传感器，每个像素对应一个传感器，可以捕获超出可见光一样范围不同的频谱，
    /// 包括红外线和紫外线波段。比如，SWIR（Short-Wave Infrared）彩色的相机可以捕获红外线图像
    /// https://www.chuangxinyz.com/Solutions-Z47081.shtml
    /// </summary>
    public static readonly ImagingMode Multispectral = new("MULTI", "多光谱");

    /// <summary>
    /// 高光谱彩色：Hyperspectral。
    /// 在一块传感器面上放着多组传感器，每组传感器对应不同的可见光波段范围。
    /// https://www.chuangxinyz.com/Solutions-D47084.shtml
    /// </summary>
    public static readonly ImagingMode Hyperspectral = new("HYPER", "高光谱");
    #endregion
}
