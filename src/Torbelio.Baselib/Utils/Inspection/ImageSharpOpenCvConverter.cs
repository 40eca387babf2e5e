// File: ImageSharpOpenCvConverter.cs

using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Inspection;

public static class ImageSharpOpenCvConverter
{
    /// <summary>
    /// ImageSharp 转 OpenCV Mat
    /// </summary>
    public static Mat ToMat<TRgb24>(this Image<TRgb24> image)
        where TRgb24 : unmanaged, IPixel<TRgb24>
    {
        using var ms = new MemoryStream();
        // Round-trips through PNG bytes; Color mode makes the Mat 3-channel BGR whatever the
        // source format.
        image.SaveAsPng(ms);
        ms.Position = 0;
        var bytes = ms.ToArray();
        return Mat.FromImageData(bytes, ImreadModes.Color);
    }

    /// <summary>
    /// OpenCV Mat 转 ImageSharp Image
    /// </summary>
    public static Image<TRgb24> ToImageSharp<TRgb24>(this Mat mat)
        where TRgb24 : unmanaged, IPixel<TRgb24>
    {
        // PNG encoding keeps pixels lossless; ImageSharp then converts to the requested pixel
        // type.
        var bytes = mat.ToBytes(".png");
        using var ms = new MemoryStream(bytes);
        return Image.Load<TRgb24>(ms);
    }
}
