/*
 * Turns a 1-channel or 3-channel BGR OpenCV UMat into an ImageSharp Rgb24 image. The UMat is
 * mapped to a host Mat, converted to RGB in a new contiguous buffer, and that buffer is copied
 * into the image.
 */
using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Converter
{
    public class UMatConvert
    {
        public static unsafe Image<Rgb24> ToImageRgb24(UMat umat)
        {
            if (umat == null || umat.Empty())
                throw new ArgumentNullException(nameof(umat));

            int width = umat.Width;
            int height = umat.Height;

            // Read access is enough here, and the using disposes the mapping before the method
            // returns.
            using var mat = umat.GetMat(AccessFlag.READ); // 只读访问

            // 保证连续内存
            using var continuous = new Mat();
            // Single-channel input is expanded to three equal channels; any other channel count is
            // treated as BGR.
            Cv2.CvtColor(mat, continuous, mat.Channels() == 1 ? ColorConversionCodes.GRAY2RGB : ColorConversionCodes.BGR2RGB);

            // 直接拿指针
            byte* data = (byte*)continuous.Data;
            int len = continuous.Rows * continuous.Cols * continuous.ElemSize();

            // Span<byte> 包裹这段内存，ImageSharp 会自动拷贝一次而不是逐像素
            var span = new Span<byte>(data, len);
            // LoadPixelData copies the bytes, so the image stays valid after continuous is
            // disposed.
            return Image.LoadPixelData<Rgb24>(span, width, height);
        }
    }
}
