using SixLabors.ImageSharp;
using OpenCvSize = OpenCvSharp.Size;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 提供跨库图像尺寸（Size）互转的扩展方法：
    /// ImageSharp、OpenCvSharp、Avalonia 之间可自由转换
    /// </summary>
    public static class SizeExtensions
    {
        #region Avalonia尺寸转换

        /// <summary>
        /// 将 Avalonia 类型的 <see cref="Avalonia.Size"/>（浮点型，double 精度） 转换为 ImageSharp 的 <see cref="Size"/>（int 精度）。
        /// <para>转换时直接向下取整（截断），忽略小数部分。</para>
        /// </summary>
        /// <param name="size">Avalonia 类型的图像尺寸</param>
        /// <returns>ImageSharp 类型的图像尺寸</returns>
        public static Size ToImageSharpSize(this Avalonia.Size size)
            => new((int)size.Width, (int)size.Height);

        /// <summary>
        /// 将 Avalonia 类型的 <see cref="Avalonia.Size"/>（浮点型，double 精度） 转换为 OpenCvSharp 的 <see cref="OpenCvSize"/>（int 精度）。
        /// <para>转换时采用 Round（四舍五入）处理小数，更符合像素级精度要求</para>
        /// </summary>
        /// <param name="size">Avalonia 类型的图像尺寸</param>
        /// <returns>OpenCvSharp 类型的图像尺寸</returns>
        public static OpenCvSize ToCvSize(this Avalonia.Size size)
            => new((int)Math.Round(size.Width), (int)Math.Round(size.Height));

        /// <summary>
        /// 将 Avalonia 类型的 <see cref="Avalonia.Size"/>（浮点型，double 精度） 转换为 <see cref="ValueTuple"/>（元组表示的尺寸对象）。
        /// <para>转换时采用 Round（四舍五入）处理小数，避免形状错误。</para>
        /// </summary>
        /// <param name="size">Avalonia 类型的图像尺寸</param>
        /// <returns>元组类型的图像尺寸</returns>
        public static (int Width, int Height) ToSize(this Avalonia.Size size)
            => ((int)Math.Round(size.Width), (int)Math.Round(size.Height));

        #endregion

        #region OpenCvSharp尺寸转换

        /// <summary>
        /// 将 OpenCvSharp.Size 转换为 SixLabors.ImageSharp.Size
        /// </summary>
        /// <param name="size">OpenCvSharp 库的图像尺寸</param>
        /// <returns>ImageSharp 库的图像尺寸</returns>
        public static Size ToImageSharpSize(this OpenCvSize size)
            => new(size.Width, size.Height);

        /// <summary>
        /// 将 OpenCvSharp.Size 转换为 Avalonia.Size
        /// </summary>
        /// <param name="size">OpenCvSharp 库的图像尺寸</param>
        /// <returns>Avalonia 框架的图像尺寸</returns>
        public static Avalonia.Size ToAvaloniaSize(this OpenCvSize size)
            => new(size.Width, size.Height);

        /// <summary>
        /// 将 OpenCvSharp.Size 转换为 ValueTuple 形式的 Size
        /// </summary>
        /// <param name="size">OpenCvSharp 库的图像尺寸</param>
        /// <returns>元组类型的图像尺寸</returns>
        public static (int Width, int Height) ToSize(this OpenCvSize size)
            => (size.Width, size.Height);

        #endregion

        #region ImageSharp尺寸转换

        /// <summary>
        /// 将 SixLabors.ImageSharp.Size 转换为 Avalonia.Size
        /// </summary>
        /// <param name="size">ImageSharp 库的图像尺寸</param>
        /// <returns>Avalonia 框架的图像尺寸</returns>
        public static Avalonia.Size ToAvaloniaSize(this Size size)
            => new(size.Width, size.Height);

        /// <summary>
        /// 将 SixLabors.ImageSharp.Size 转换为 OpenCvSharp.Size
        /// </summary>
        /// <param name="size">ImageSharp 库的图像尺寸</param>
        /// <returns>OpenCvSharp 库的图像尺寸</returns>
        public static OpenCvSize ToOpenCvSize(this Size size)
            => new(size.Width, size.Height);

        /// <summary>
        /// 将 SixLabors.ImageSharp.Size 转换为 ValueTuple 形式的 Size
        /// </summary>
        /// <param name="size">ImageSharp 库的图像尺寸</param>
        /// <returns>元组类型的图像尺寸</returns>
        public static (int Width, int Height) ToSize(this Size size)
            => (size.Width, size.Height);

        #endregion
    }
}
