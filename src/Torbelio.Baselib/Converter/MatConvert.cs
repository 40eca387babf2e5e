using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Converter
{
    public class MatConvert
    {
        public static unsafe Image<Rgb24> ToImageRgb24(Mat mat)
        {
            if (mat == null || mat.Empty())
                throw new ArgumentNullException(nameof(mat));

            int width = mat.Width;
            int height = mat.Height;

            // 保证连续内存
            using Mat continuous = new();
            // CvtColor always writes a newly allocated continuous Mat, which makes the pointer
            // copy valid even when the input is a non-continuous ROI. Inputs with one channel are
            // treated as grey and all others as BGR.
            Cv2.CvtColor(mat, continuous, mat.Channels() == 1 ? ColorConversionCodes.GRAY2RGB : ColorConversionCodes.BGR2RGB);

            // 直接拿指针
            byte* data = (byte*)continuous.Data;
            int len = continuous.Rows * continuous.Cols * continuous.ElemSize();

            // Span<byte> 包裹这段内存，ImageSharp 会自动拷贝一次而不是逐像素
            Span<byte> span = new Span<byte>(data, len);
            // LoadPixelData copies the span, so the returned image does not depend on the memory of
            // continuous.
            return Image.LoadPixelData<Rgb24>(span, width, height);
        }
    }
}
