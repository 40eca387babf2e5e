using OpenCvSharp;
using Torbelio.Baselib.Enums;
using Torbelio.Baselib.Enums.Optics;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Converter
{
    public class ImageBytesConverter
    {
        /// <summary>
        /// 将 byte[] 转为泛型 Image
        /// </summary>
        /// <typeparam name="TPixel">目标像素类型</typeparam>
        /// <param name="imageBytes">原始像素数据</param>
        /// <param name="pixelType">原始像素格式</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <returns>转换后的 Image</returns>
        public static Image<TPixel> ToImage<TPixel>(byte[] imageBytes, PixelType pixelType, int width, int height)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            // The guarded and unguarded cases for each format do the same thing. Every path loads
            // the pixels in the source layout, clones them to TPixel and disposes the loaded
            // image, so any TPixel works.
            switch (pixelType.Code)
            {
                case "PixelType_Gvsp_Mono8" when typeof(TPixel) == typeof(L8):
                {
                    using var grayImage = Image.LoadPixelData<L8>(imageBytes, width, height);
                    if (grayImage is null) throw new InvalidOperationException("加载 Mono8 图像失败");
                    return grayImage.CloneAs<TPixel>();
                }

                case "PixelType_Gvsp_Mono8":
                {
                    using var l8Image = Image.LoadPixelData<L8>(imageBytes, width, height);
                    if (l8Image is null) throw new InvalidOperationException("加载 Gray 图像失败");
                    return l8Image.CloneAs<TPixel>();
                }

                case "PixelType_Gvsp_RGB8_Packed" when typeof(TPixel) == typeof(Rgb24):
                {
                    using var rgb24Image = Image.LoadPixelData<Rgb24>(imageBytes, width, height);
                    if (rgb24Image is null) throw new InvalidOperationException("加载 RGB 图像失败");
                    return rgb24Image.CloneAs<TPixel>();
                }

                case "PixelType_Gvsp_RGB8_Packed":
                {
                    using var rgbImage = Image.LoadPixelData<Rgb24>(imageBytes, width, height);
                    if (rgbImage is null) throw new InvalidOperationException("加载 RGB 图像失败");
                    return rgbImage.CloneAs<TPixel>();
                }

                case "PixelType_Gvsp_BGRA8_Packed" when typeof(TPixel) == typeof(Bgra32):
                {
                    using var bgraImage = Image.LoadPixelData<Bgra32>(imageBytes, width, height);
                    if (bgraImage is null) throw new InvalidOperationException("加载 BGRA 图像失败");
                    return bgraImage.CloneAs<TPixel>();
                }

                case "PixelType_Gvsp_BGRA8_Packed":
                {
                    using var bgra32Image = Image.LoadPixelData<Bgra32>(imageBytes, width, height);
                    if (bgra32Image is null) throw new InvalidOperationException("加载 BGRA 图像失败");
                    return bgra32Image.CloneAs<TPixel>();
                }

                default:
                    // The only formats supported are Mono8, RGB8 and BGRA8. Any other code throws
                    // an exception.
                    throw new NotSupportedException($"PixelType {pixelType.Code} 不支持");
            }
        }

        /// <summary>
        /// 将 byte[] 转为 OpenCV UMat
        /// </summary>
        public static UMat ToUMat(byte[] imageBytes, PixelType pixelType, int width, int height)
        {
            var mat = ToMat(imageBytes, pixelType, width, height);
            // The Mat is disposed right after the UMat is taken, so the UMat must not rely on the
            // Mat staying alive.
            var umat = mat.GetUMat(AccessFlag.RW, UMatUsageFlags.HostMemory | UMatUsageFlags.DeviceMemory);
            mat.Dispose();
            return umat;
        }

        /// <summary>
        /// 将 byte[] 转为 OpenCV Mat (CPU Mat)
        /// </summary>
        public static unsafe Mat ToMat(byte[] imageBytes, PixelType pixelType, int width, int height)
        {
            if (imageBytes == null || imageBytes.Length == 0)
                throw new ArgumentNullException(nameof(imageBytes));

            var (channel, matType) = pixelType.GetMatInfo();

            // The length must equal the exact tightly packed size; row padding is not accepted.
            // For example, 640×480 RGB8 (3 bytes per pixel) needs 921600 bytes, Mono16 twice w×h.
            if (imageBytes.Length != width * height * pixelType.BytesPerPixel)
                throw new ArgumentException("byte array length does not match width × height × bytes per pixel");

            // 直接拷贝到 Mat
            var mat = new Mat(height, width, matType);
            // The raw copy assumes the new Mat is continuous with no row stride, which holds for a
            // freshly allocated Mat.
            fixed (byte* srcPtr = imageBytes)
            {
                Buffer.MemoryCopy(srcPtr, mat.DataPointer, imageBytes.Length, imageBytes.Length);
            }

            // 如果是 RGB → BGR，交换通道
            if (pixelType.Code == PixelType.Rgb8Packed.Code)
            {
                var bgrMat = new Mat();
                Cv2.CvtColor(mat, bgrMat, ColorConversionCodes.RGB2BGR);
                mat.Dispose();
                mat = bgrMat;
            }

            return mat;
        }
    }
}
