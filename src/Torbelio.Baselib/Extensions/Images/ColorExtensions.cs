using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Extensions.Images;

/// <summary>
/// 颜色扩展方法
/// </summary>
public static class ColorExtensions
{
    /// <summary>
    /// 获取颜色的亮度
    /// 使用 HSP 公式：sqrt(0.241R² + 0.691G² + 0.068B²)
    /// </summary>
    /// <param name="color">颜色</param>
    /// <returns>亮度值（0.0 - 1.0）</returns>
    public static float GetBrightness(this Color color)
    {
        // Channels go from 0 to 255 and are scaled to 0 to 1 before weighting.
        var rgba = color.ToPixel<Rgba32>();
        
        var rLin = rgba.R / 255f;
        var gLin = rgba.G / 255f;
        var bLin = rgba.B / 255f;

        // The weights add up to 1.0, so white gives 1.0; pure green gives sqrt(0.691), about 0.83.
        return MathF.Sqrt(
            rLin * rLin * 0.241f +
            gLin * gLin * 0.691f +
            bLin * bLin * 0.068f);
    }
    
    /// <summary>
    /// 获取颜色的亮度（简化版）
    /// </summary>
    /// <param name="color">颜色</param>
    /// <returns>亮度值（0.0 - 1.0）</returns>
    public static float GetBrightnessSimple(this Color color)
    {
        var rgba = color.ToPixel<Rgba32>();
        // 765 is 3 × 255; an unweighted mean, so pure green gives about 0.33.
        return (rgba.R + rgba.G + rgba.B) / 765f;
    }

    
    /// <summary>
    /// 获取颜色的透明度
    /// </summary>
    /// <param name="color">颜色</param>
    /// <returns>透明度（0.0 - 1.0）</returns>
    public static float GetAlpha(this Color color)
    {
        var rgba = color.ToPixel<Rgba32>();
        return rgba.A / 255f;
    }
}
