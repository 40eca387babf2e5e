/*
 * Encodes raw pixel buffers into BMP, PNG or JPEG bytes with ImageSharp, and extracts tightly
 * packed pixel bytes from Avalonia bitmaps. Each To* method defaults the pixel type to Mono8 and
 * requires the buffer length to equal width × height × bytes per pixel. It then maps the PixelType
 * code to the ImageSharp pixel struct with the same memory layout and hands off to a generic
 * encoder helper. GetBitmapData goes the other way, returning the buffer, size and PixelType that
 * the To* methods take as input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Images
{
    public class ImageUtils
    {
        #region 内存字节数据转图片

        public static byte[] ToBmp(byte[] imageBytes, int width, int height, PixelType pixelType=null)
        {
            // A null pixelType falls back to Mono8, so a caller that passes only width and height
            // must supply one byte per pixel.
            pixelType ??= PixelType.Mono8;
            var expectedLength = GetExpectedDataLength(width, height, pixelType);
            // The length must match exactly. For example, 640×480 Mono8 needs 307200 bytes and
            // Mono16 needs 614400, so a buffer with padding at the end of each row is rejected.
            if (imageBytes.Length != expectedLength)
            {
                throw new ArgumentException($"图像数据长度不匹配。期望: {expectedLength}, 实际: {imageBytes.Length}. " +
                                            $"像素格式: {pixelType.Desc}, 尺寸: {width}x{height}");
            }

            // The switch is on the Code string, not on the PixelType instance. Each code picks the
            // ImageSharp struct with the same byte order, so BGR input is read as Bgr24 without
            // swapping channels by hand. Any other code throws, even if its length passed the
            // check above.
            return pixelType.Code switch
            {
                "PixelType_Gvsp_Mono8" => CreateAndSaveBmp<L8>(imageBytes, width, height),
                "PixelType_Gvsp_RGB8_Packed" => CreateAndSaveBmp<Rgb24>(imageBytes, width, height),
                "PixelType_Gvsp_RGBA8_Packed" => CreateAndSaveBmp<Rgba32>(imageBytes, width, height),
                "PixelType_Gvsp_BGR8_Packed" => CreateAndSaveBmp<Bgr24>(imageBytes, width, height),
                "PixelType_Gvsp_BGRA8_Packed" => CreateAndSaveBmp<Bgra32>(imageBytes, width, height),
                "PixelType_Gvsp_Mono16" => CreateAndSaveBmp<L16>(imageBytes, width, height),
                _ => throw new ArgumentException($"不支持的像素格式: {pixelType.Desc}")
            };
        }

        public static byte[] ToPng(byte[] imageBytes, int width, int height, PixelType pixelType = null)
        {
            pixelType ??= PixelType.Mono8;
            var expectedLength = GetExpectedDataLength(width, height, pixelType);
            if (imageBytes.Length != expectedLength)
            {
                throw new ArgumentException($"图像数据长度不匹配。期望: {expectedLength}, 实际: {imageBytes.Length}. " +
                                            $"像素格式: {pixelType.Desc}, 尺寸: {width}x{height}");
            }

            // Same code-to-struct mapping as ToBmp, but routed to the PNG helper.
            return pixelType.Code switch
            {
                "PixelType_Gvsp_Mono8" => CreateAndSavePng<L8>(imageBytes, width, height),
                "PixelType_Gvsp_RGB8_Packed" => CreateAndSavePng<Rgb24>(imageBytes, width, height),
                "PixelType_Gvsp_RGBA8_Packed" => CreateAndSavePng<Rgba32>(imageBytes, width, height),
                "PixelType_Gvsp_BGR8_Packed" => CreateAndSavePng<Bgr24>(imageBytes, width, height),
                "PixelType_Gvsp_BGRA8_Packed" => CreateAndSavePng<Bgra32>(imageBytes, width, height),
                "PixelType_Gvsp_Mono16" => CreateAndSavePng<L16>(imageBytes, width, height),
                _ => throw new ArgumentException($"不支持的像素格式: {pixelType.Desc}")
            };
        }

        public static byte[] ToJpeg(byte[] imageBytes, int width, int height, PixelType pixelType = null, int quality = 90)
        {
            // quality is passed unchanged to JpegEncoder.Quality, and only this method takes it.
            pixelType ??= PixelType.Mono8;
            var expectedLength = GetExpectedDataLength(width, height, pixelType);
            if (imageBytes.Length != expectedLength)
            {
                throw new ArgumentException($"图像数据长度不匹配。期望: {expectedLength}, 实际: {imageBytes.Length}. " +
                                            $"像素格式: {pixelType.Desc}, 尺寸: {width}x{height}");
            }

            // JPEG has no alpha channel, so the alpha bytes of RGBA and BGRA input are lost in the
            // encoded result.
            return pixelType.Code switch
            {
                "PixelType_Gvsp_Mono8" => CreateAndSaveJpeg<L8>(imageBytes, width, height, quality),
                "PixelType_Gvsp_RGB8_Packed" => CreateAndSaveJpeg<Rgb24>(imageBytes, width, height, quality),
                "PixelType_Gvsp_RGBA8_Packed" => CreateAndSaveJpeg<Rgba32>(imageBytes, width, height, quality),
                "PixelType_Gvsp_BGR8_Packed" => CreateAndSaveJpeg<Bgr24>(imageBytes, width, height, quality),
                "PixelType_Gvsp_BGRA8_Packed" => CreateAndSaveJpeg<Bgra32>(imageBytes, width, height, quality),
                "PixelType_Gvsp_Mono16" => CreateAndSaveJpeg<L16>(imageBytes, width, height, quality),
                _ => throw new ArgumentException($"不支持的像素格式: {pixelType.Desc}")
            };
        }

        #endregion

        #region 获取指定格式长度

        /// 获取数据长度
        private static int GetExpectedDataLength(int width, int height, PixelType pixelType)
        {
            // Computed in int, for example 1920×1080 RGB8 gives 1920 * 1080 * 3 = 6220800 bytes.
            return width * height * pixelType.BytesPerPixel;
        }

        // 创建并保存BMP的通用方法
        private static byte[] CreateAndSaveBmp<TPixel>(byte[] imageBytes, int width, int height)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            // The using declarations dispose the image and the stream when the method returns,
            // which is after ToArray has copied the encoded bytes into a new array.
            using var image = Image.LoadPixelData<TPixel>(imageBytes, width, height);
            using var memoryStream = new MemoryStream();
            image.Save(memoryStream, new BmpEncoder());
            return memoryStream.ToArray();
        }

        // 创建并保存PNG的通用方法
        private static byte[] CreateAndSavePng<TPixel>(byte[] imageBytes, int width, int height)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            using var image = Image.LoadPixelData<TPixel>(imageBytes, width, height);
            using var memoryStream = new MemoryStream();
            // BestCompression gives the smallest file at the cost of encoding time; PNG stays
            // lossless at any level, so the pixels are unchanged.
            image.Save(memoryStream, new PngEncoder
            {
                CompressionLevel = PngCompressionLevel.BestCompression
            });
            return memoryStream.ToArray();
        }

        // 创建并保存JPEG的通用方法
        private static byte[] CreateAndSaveJpeg<TPixel>(byte[] imageBytes, int width, int height, int quality)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            using var image = Image.LoadPixelData<TPixel>(imageBytes, width, height);
            using var memoryStream = new MemoryStream();
            image.Save(memoryStream, new JpegEncoder { Quality = quality });
            return memoryStream.ToArray();
        }

        /// <summary>
        /// 获取支持的像素格式描述
        /// </summary>
        public static Dictionary<PixelType, string> GetSupportedPixelTypes()
        {
            // A new dictionary is built on each call, so a caller may change the returned one
            // without affecting later calls.
            return new Dictionary<PixelType, string>
            {
                [PixelType.Mono8] = "8位灰度 (1字节/像素)",
                [PixelType.Mono16] = "16位灰度 (2字节/像素)",
                [PixelType.Rgb8Packed] = "24位RGB (3字节/像素)",
                [PixelType.Bgr8Packed] = "24位BGR (3字节/像素)",
                [PixelType.Rgba8Packed] = "32位RGBA (4字节/像素)",
                [PixelType.Bgra8Packed] = "32位BGRA (4字节/像素)"
            };
        }

        #endregion

        #region 获取内存字节数组数据

        // 尝试从Avalonia位图对象中，提取字节数组形式的字节数据
        public static byte[] GetBitmapData(Avalonia.Media.Imaging.Bitmap bitmap, out Enums.Optics.PixelType pixelType,
            out int width, out int height)
        {
            // Returns the pixels in tightly packed rows, the layout that ToBmp/ToPng/ToJpeg and
            // ImageFileUtils.SaveToFile expect.
            ArgumentNullException.ThrowIfNull(bitmap, nameof(bitmap));

            width = bitmap.PixelSize.Width;
            height = bitmap.PixelSize.Height;
            // The out values are assigned before GetBytesPerPixel runs, so they are already set if
            // that call throws NotSupportedException for an unlisted format.
            pixelType = bitmap.Format.ToPixelType();

            // 获取每像素字节数
            int bytesPerPixel = GetBytesPerPixel(bitmap.Format);

            // 计算总字节数（行紧密排列）
            int rowBytes = width * bytesPerPixel;
            // Example: width 5 with Rgb24 gives 15 bytes per row, so 10 rows need 150 bytes.
            int totalBytes = rowBytes * height;

            // 分配字节数组
            var bitmapData = new byte[totalBytes];

            // 锁定bitmap并复制数据
            var gcHandle = System.Runtime.InteropServices.GCHandle.Alloc(bitmapData, System.Runtime.InteropServices.GCHandleType.Pinned);
            // The array is pinned so it cannot move while the native CopyPixels writes through the
            // raw pointer. The finally releases the pin even when CopyPixels throws; without it
            // the array would stay pinned.
            try
            {
                IntPtr dataPtr = gcHandle.AddrOfPinnedObject();
                // The rectangle covers the whole bitmap, and rowBytes is passed as the destination
                // stride, so no padding is left between rows in bitmapData.
                var rect = new Avalonia.PixelRect(0, 0, width, height);

                // 使用CopyPixels方法复制数据
                bitmap.CopyPixels(rect, dataPtr, totalBytes, rowBytes);
            }
            finally
            {
                gcHandle.Free();
            }

            return bitmapData;
        }

        private static int GetBytesPerPixel(Avalonia.Platform.PixelFormat? format)
        {
            // Only these five Avalonia formats are mapped; a null format or any other format
            // matches no arm and throws NotSupportedException.
            return format switch
            {
                var f when f == Avalonia.Platform.PixelFormats.Bgra8888 => 4,
                var f when f == Avalonia.Platform.PixelFormats.Rgba8888 => 4,
                var f when f == Avalonia.Platform.PixelFormats.Rgb24 => 3,
                var f when f == Avalonia.Platform.PixelFormats.Gray8 => 1,
                var f when f == Avalonia.Platform.PixelFormats.Gray16 => 2,
                _ => throw new NotSupportedException($"Pixel format {format} is not supported.")
            };
        }

        #endregion 获取内存字节数组数据
    }
}
