/*
 * Maps camera pixel types to and from Avalonia pixel formats, and from pixel types to ImageSharp
 * pixel values. Each method first swaps a null input for the 8-bit grey entry, then walks a switch
 * of equality guards where the first match wins. The two Avalonia mappings cover the same twelve
 * pairs, so any listed format survives a round trip unchanged. Unknown inputs differ by direction:
 * the Avalonia-to-PixelType way returns Undefined, while the other two throw
 * NotSupportedException.
 */
using Avalonia.Platform;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 提供图像像素格式之间的双向转换。
    /// 用于在自定义的 <see cref="PixelType"/> 与 Avalonia 的 <see cref="PixelFormat"/> 之间互转。
    /// </summary>
    public static class PixelTypeExensions
    {
        /// <summary>
        /// 将 Avalonia 的 <see cref="PixelFormat"/> 转换为内部的 <see cref="PixelType"/>。
        /// </summary>
        /// <param name="f">输入像素格式。若为 Null，则默认返回 <see cref="PixelType.Mono8"/>。</param>
        /// <returns>对应的 <see cref="PixelType"/>；不受支持的格式返回 <see cref="PixelType.Undefined"/>。</returns>
        public static PixelType ToPixelType(this PixelFormat? f)
        {
            // A missing format is treated as Gray8, so null and a real Gray8 both come back as
            // Mono8.
            f ??= PixelFormats.Gray8;

            // Guards compare with == because the PixelFormats entries are not compile-time
            // constants. An unlisted format yields Undefined rather than an exception, so callers
            // must test for Undefined themselves.
            return f switch
            {
                var x when x == PixelFormats.BlackWhite => PixelType.Mono1P,
                var x when x == PixelFormats.Gray2 => PixelType.Mono2P,
                var x when x == PixelFormats.Gray4 => PixelType.Mono4P,
                var x when x == PixelFormats.Gray8 => PixelType.Mono8,
                var x when x == PixelFormats.Gray16 => PixelType.Mono16,
                var x when x == PixelFormats.Gray32Float => PixelType.Float32,

                var x when x == PixelFormats.Rgb24 => PixelType.Rgb8Packed,
                var x when x == PixelFormats.Bgr24 => PixelType.Bgr8Packed,
                var x when x == PixelFormats.Rgba8888 => PixelType.Rgba8Packed,
                var x when x == PixelFormats.Bgra8888 => PixelType.Bgra8Packed,
                var x when x == PixelFormats.Rgb565 => PixelType.Rgb565Packed,
                var x when x == PixelFormats.Rgba64 => PixelType.Rgba16Packed,

                _ => PixelType.Undefined
            };
        }

        /// <summary>
        /// 将 <see cref="PixelType"/> 转换为 Avalonia 的 <see cref="PixelFormat"/>。
        /// </summary>
        /// <param name="t">输入像素类型。若为 Null，则按 <see cref="PixelType.Mono8"/> 处理。</param>
        /// <returns>对应的 <see cref="PixelFormat"/>。</returns>
        /// <exception cref="NotSupportedException">当输入类型不受支持时抛出异常。</exception>
        public static PixelFormat ToPixelFormat(this PixelType t)
        {
            // A null type is handled as Mono8 and so maps to Gray8.
            t ??= PixelType.Mono8;

            // This is the exact reverse of ToPixelType; for example, Bgr24 becomes Bgr8Packed and
            // maps back to Bgr24. Undefined, which ToPixelType can return, has no arm here and
            // throws.
            return t switch
            {
                var x when x == PixelType.Mono1P => PixelFormats.BlackWhite,
                var x when x == PixelType.Mono2P => PixelFormats.Gray2,
                var x when x == PixelType.Mono4P => PixelFormats.Gray4,
                var x when x == PixelType.Mono8 => PixelFormats.Gray8,
                var x when x == PixelType.Mono16 => PixelFormats.Gray16,
                var x when x == PixelType.Float32 => PixelFormats.Gray32Float,

                var x when x == PixelType.Rgb8Packed => PixelFormats.Rgb24,
                var x when x == PixelType.Bgr8Packed => PixelFormats.Bgr24,
                var x when x == PixelType.Rgba8Packed => PixelFormats.Rgba8888,
                var x when x == PixelType.Bgra8Packed => PixelFormats.Bgra8888,
                var x when x == PixelType.Rgb565Packed => PixelFormats.Rgb565,
                var x when x == PixelType.Rgba16Packed => PixelFormats.Rgba64,

                _ => throw new NotSupportedException($"PixelType 不支持转换为 Avalonia PixelFormat: {t}")
            };
        }
        /// <summary>
        /// 将 PixelType 枚举转换为对应的 ImageSharp 像素类型。
        /// 供其他扩展调用，解耦外部库依赖。
        /// </summary>
        public static SixLabors.ImageSharp.PixelFormats.IPixel ToIPixel(this PixelType pixelType)
        {
            // A null type falls back to Mono8, giving an L8 value.
            pixelType ??= PixelType.Mono8;

            // Only seven types are covered, so Mono1P, Mono2P, Mono4P, Float32 and Rgb565Packed,
            // which ToPixelFormat accepts, throw here. Each result is a default-valued pixel boxed
            // as IPixel, useful for its type rather than its colour.
            return pixelType switch
            {
                var t when t == PixelType.Mono8 => new SixLabors.ImageSharp.PixelFormats.L8(),
                var t when t == PixelType.Mono16 => new SixLabors.ImageSharp.PixelFormats.L16(),
                var t when t == PixelType.Rgb8Packed => new SixLabors.ImageSharp.PixelFormats.Rgb24(),
                var t when t == PixelType.Bgr8Packed => new SixLabors.ImageSharp.PixelFormats.Bgr24(),
                var t when t == PixelType.Rgba8Packed => new SixLabors.ImageSharp.PixelFormats.Rgba32(),
                var t when t == PixelType.Bgra8Packed => new SixLabors.ImageSharp.PixelFormats.Bgra32(),
                var t when t == PixelType.Rgba16Packed => new SixLabors.ImageSharp.PixelFormats.Rgba64(),
                _ => throw new NotSupportedException($"无法将 PixelType {pixelType} 转换为 IPixel")
            };
        }
    }
}
