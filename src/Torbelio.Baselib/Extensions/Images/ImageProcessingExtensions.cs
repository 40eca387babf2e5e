using Torbelio.Baselib.Converter;
using System.Runtime.InteropServices;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 图像处理扩展方法，用于从内存指针（如相机原始数据）转换为常用像素格式
    /// </summary>
    public static class ImageProcessingExtensions
    {
        /// <summary>
        /// 将灰度图像数据（Mono8）转换为 BGRA8888 格式的字节数组
        /// </summary>
        /// <param name="pData">图像数据起始指针</param>
        /// <param name="width">图像宽度（像素）</param>
        /// <param name="height">图像高度（像素）</param>
        /// <returns>BGRA8888 格式的字节数组（每像素 4 字节）</returns>
        public static byte[] GrayToBgra(this nint pData, int width, int height)
        {
            // Mono8 uses one byte per pixel, e.g. 640 x 480 copies 307200 bytes from the pointer.
            int size = width * height;
            byte[] raw = new byte[size];
            // The pointer must reference at least size readable bytes; this copy detaches the
            // result from native camera memory before conversion.
            Marshal.Copy(pData, raw, 0, size);
            return ImageBytesPixelFormatConverter.GrayToBgra(raw);
        }

        /// <summary>
        /// 将 RGB8（3 字节/像素）图像数据转换为 BGRA8888（4 字节/像素）
        /// </summary>
        /// <param name="pData">图像数据起始指针</param>
        /// <param name="width">图像宽度（像素）</param>
        /// <param name="height">图像高度（像素）</param>
        /// <returns>BGRA8888 格式的字节数组</returns>
        public static byte[] Rgb8ToBgra(this nint pData, int width, int height)
        {
            // Three bytes per pixel, e.g. 640 x 480 copies 921600 bytes; rows are assumed to have
            // no stride padding.
            int size = width * height * 3;
            byte[] raw = new byte[size];
            Marshal.Copy(pData, raw, 0, size);
            return ImageBytesPixelFormatConverter.RgbToBgra(raw);
        }

        /// <summary>
        /// 将 BGR8（3 字节/像素）图像数据转换为 BGRA8888（4 字节/像素）
        /// 用于海康等设备输出的 PixelType_Gvsp_BGR8_Packed
        /// </summary>
        /// <param name="pData">图像数据起始指针</param>
        /// <param name="width">图像宽度（像素）</param>
        /// <param name="height">图像高度（像素）</param>
        /// <returns>BGRA8888 格式的字节数组</returns>
        public static byte[] Bgr8ToBgra(this nint pData, int width, int height)
        {
            // Same packed three-byte layout as the RGB path, but the source channel order is B, G,
            // R.
            int size = width * height * 3;
            byte[] raw = new byte[size];
            Marshal.Copy(pData, raw, 0, size);
            return ImageBytesPixelFormatConverter.BgrToBgra(raw);
        }
    }
}
