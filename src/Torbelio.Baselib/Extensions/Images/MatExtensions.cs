using System.Runtime.InteropServices;
using Avalonia.Media.Imaging;
using Torbelio.Baselib.Converter;
using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Bitmap = Avalonia.Media.Imaging.Bitmap;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// OpenCV <see cref="Mat" /> 对象扩展方法集合，用于实现与常见图像格式的高效互转
    /// </summary>
    public static class MatExtensions
    {
        /// <summary>
        /// 将 <see cref="Mat"/>（OpenCV 图像）转换为 Avalonia 可显示的 <see cref="Bitmap"/>
        /// 自动适配 OpenCV 的 BGR/BGRA 与 Avalonia 的 BGRA，支持半透明通道
        /// </summary>
        /// <param name="mat">OpenCV Mat 对象</param>
        /// <returns>Avalonia 的 Bitmap 对象</returns>
        public static Bitmap ToBitmap(this Mat mat)
        {
            // Mats that do not have 4 channels are treated as 3-channel BGR; a single-channel Mat
            // would not match this conversion.
            var bgra = mat.Channels() == 4
                ? mat
                : mat.CvtColor(ColorConversionCodes.BGR2BGRA);

            // Assumes 8-bit channels and continuous data with no row padding, so the buffer is
            // rows * cols * 4 bytes.
            byte[] bytes = new byte[bgra.Rows * bgra.Cols * 4];
            Marshal.Copy(bgra.Data, bytes, 0, bytes.Length);

            // Avalonia expects BGRA, so OpenCV's BGR(A) order needs no channel swap here, only an
            // added alpha.
            var bitmap = bytes.ToWriteableBitmap(bgra.Cols, bgra.Rows);
            // The converted copy is released here; the caller's Mat is left alone.
            if (!ReferenceEquals(bgra, mat)) bgra.Dispose();
            return bitmap;
        }

        /// <summary>
        /// 将 OpenCV 的 <see cref="Mat" /> 转换为 ImageSharp 的 Rgb24 格式图像。
        /// 支持直接处理 OpenCV 默认的 BGR 通道顺序，并自动映射到 ImageSharp 的 RGB 顺序。
        /// </summary>
        /// <param name="mat">OpenCV Mat 对象</param>
        /// <returns>可转换为 ImageSharp Rgb24 图像的 <see cref="Image{TPixel}"/>（TPixel = Rgb24）</returns>
        /// <exception cref="ArgumentNullException">传入的 mat 为 null</exception>
        /// <exception cref="NotSupportedException">传入的 Mat 不是支持的 3 或 4 通道类型</exception>
        /// <example>
        /// 示例：将 OpenCV 图像通过 ImageSharp 显示
        /// 在 ImageSharp 中可以通过 LoadPixelData 方法转化为 ImageSharpImage：
        /// <code>
        /// var imageSharp = SixLabors.ImageSharp.Image.LoadPixelData&lt;Rgb24&gt;(mat.ToBytes(),mat.Width, mat.Height);
        /// </code>
        /// </example>
        public static Image<Rgb24> ToImageRgb24(this Mat mat) => MatConvert.ToImageRgb24(mat);
    }
}
