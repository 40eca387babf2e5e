using Torbelio.Baselib.Converter;
using Torbelio.Baselib.Enums.Optics;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.PixelFormats;
using OpenCvSharp;
using Avalonia;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using System;
using System.Runtime.InteropServices;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 图像字节数组扩展方法，提供各种图像格式之间的转换功能
    /// </summary>
    public static class ImageBytesExtensions
    {
        /// <summary>
        /// 将原始图像字节数据转换为 ImageSharp.Image&lt;TPixel&gt;
        /// </summary>
        /// <typeparam name="TPixel">目标像素类型，必须实现 IPixel&lt;TPixel&gt;</typeparam>
        /// <param name="imageBytes">原始图像字节数组</param>
        /// <param name="pixelType">原始图像的像素类型（如 Mono8, Rgb, Bgr, Rgb565 等）</param>
        /// <param name="width">图像宽度（像素）</param>
        /// <param name="height">图像高度（像素）</param>
        /// <returns>返回 ImageSharp.Image&lt;TPixel&gt; 对象</returns>
        /// <exception cref="ArgumentException">当 imageBytes 为空或尺寸不正确时抛出</exception>
        public static Image<TPixel> ToImage<TPixel>(this byte[] imageBytes, PixelType pixelType, int width, int height)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            // 直接调用 ImageBytesConverter 中现有的通用转换方法
            return ImageBytesConverter.ToImage<TPixel>(imageBytes, pixelType, width, height);
        }

        /// <summary>
        /// 将原始图像字节数据转换为 OpenCV UMat（通用图像矩阵）
        /// 推荐用于 GPU 加速处理（如 matchTemplate、filter2D、resize 等）
        /// </summary>
        /// <param name="imageBytes">原始图像字节数组</param>
        /// <param name="pixelType">原始图像的像素类型</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <returns>返回 OpenCV UMat 对象（通用图像矩阵，支持 OpenCL GPU 加速）</returns>
        /// <exception cref="NotSupportedException">不支持的 PixelType 时抛出</exception>
        public static UMat ToUMat(this byte[] imageBytes, PixelType pixelType, int width, int height)
        {
            return ImageBytesConverter.ToUMat(imageBytes, pixelType, width, height);
        }

        /// <summary>
        /// 将原始图像字节数据转换为 OpenCV Mat（CPU 图像矩阵）
        /// 适合传统 CPU 图像处理（如旋转、裁剪、模板匹配等）
        /// </summary>
        /// <param name="imageBytes">原始图像字节数组</param>
        /// <param name="pixelType">原始图像的像素类型</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <returns>返回 OpenCV Mat 对象（CPU 图像矩阵）</returns>
        /// <exception cref="NotSupportedException">不支持的 PixelType 时抛出</exception>
        public static Mat ToMat(this byte[] imageBytes, PixelType pixelType, int width, int height)
        {
            return ImageBytesConverter.ToMat(imageBytes, pixelType, width, height);
        }

        /// <summary>
        /// 将 BGRA8888 格式的 byte[] 转换为 Avalonia WriteableBitmap
        /// </summary>
        public static WriteableBitmap ToWriteableBitmap(this byte[] bgra, int width, int height)
        {
            // The bitmap is created as premultiplied BGRA at 96 DPI, so straight-alpha input with
            // partial transparency will display darker than intended.
            var wb = new WriteableBitmap(
                new PixelSize(width, height),
                new Avalonia.Vector(96, 96),
                PixelFormat.Bgra8888,
                AlphaFormat.Premul
            );

            // The framebuffer must be disposed before the bitmap is returned; the using block
            // releases the lock once the copy ends.
            using (var fb = wb.Lock())
            {
                // Copies bgra.Length bytes into the locked framebuffer, so the array is expected
                // to hold exactly width * height * 4 tightly packed bytes.
                Marshal.Copy(bgra, 0, fb.Address, bgra.Length);
            }

            return wb;
        }

        /// <summary>
        /// 将任意支持的 PixelType 图像数据转换为 Avalonia WriteableBitmap
        /// </summary>
        /// <param name="src">原始图像字节</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <param name="type">原始 PixelType</param>
        /// <returns>Avalonia 可直接显示的 WriteableBitmap</returns>
        public static WriteableBitmap ToWriteableBitmap(
            this byte[] src,
            int width,
            int height,
            PixelType type)
        {
            // ① 先统一成 BGRA8888
            byte[] bgra = PixelConverters.ToBgra8888(src, width, height, type);

            // ② 再创建位图
            return bgra.ToWriteableBitmap(width, height);
        }

        /// <summary>
        /// 将原始图像字节数据保存为 BMP 文件
        /// 支持灰度、RGB、BGRA 等常用像素格式
        /// </summary>
        /// <param name="imageBytes">原始图像字节数组（紧凑格式，无 padding）</param>
        /// <param name="pixelType">原始图像的像素类型（Mono8, RGB 等）</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <param name="path">保存的文件路径（如 "C:/temp/output.bmp"）</param>
        /// <exception cref="NotSupportedException">不支持的 PixelType 时抛出</exception>
        public static void SaveAsBmp(
            this byte[] imageBytes,
            PixelType pixelType,
            int width,
            int height,
            string path)
        {
            // Formats are matched on the PixelType code string, so only these three exact codes
            // are accepted and every other code throws.
            switch (pixelType.Code)
            {
                case "PixelType_Gvsp_Mono8":
                    // LoadPixelData expects width * height bytes for Mono8 here, with no row
                    // padding.
                    using (var img = Image.LoadPixelData<L8>(imageBytes, width, height))
                    {
                        // An 8-bit encoder keeps the BMP single-channel; without it the gray image
                        // would be widened to a colour format on save.
                        var bmpEncoder = new BmpEncoder { BitsPerPixel = BmpBitsPerPixel.Pixel8 };
                        img.SaveAsBmp(path, bmpEncoder);
                    }

                    break;

                case "PixelType_Gvsp_RGB8_Packed":
                    // Rgb24 input must be width * height * 3 packed bytes in R, G, B order.
                    using (var img = Image.LoadPixelData<Rgb24>(imageBytes, width, height))
                    {
                        img.SaveAsBmp(path); // 默认 24 位 BMP
                    }

                    break;

                case "PixelType_Gvsp_BGRA8_Packed":
                    // Bgra32 input must be width * height * 4 packed bytes; alpha is carried into
                    // the 32-bit file.
                    using (var img = Image.LoadPixelData<Bgra32>(imageBytes, width, height))
                    {
                        img.SaveAsBmp(path); // 支持 32 位 BMP（带 alpha）
                    }

                    break;

                default:
                    throw new NotSupportedException($"PixelType {pixelType.Code} 不支持");
            }
        }
    }
}
