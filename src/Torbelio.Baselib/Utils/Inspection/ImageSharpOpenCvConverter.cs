// File: ImageSharpOpenCvConverter.cs

using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Inspection;

/// <summary>
/// Each conversion goes through an in-memory PNG encode and decode, which costs time but lets both
/// libraries handle the pixel format themselves.
/// </summary>
public static class ImageSharpOpenCvConverter
{
    /// <summary>
    /// ImageSharp 转 OpenCV Mat
    /// </summary>
    public static Mat ToMat<TPixel>(this Image<TPixel> image)
        where TPixel : unmanaged, IPixel<TPixel>
    {
        using var ms = new MemoryStream();
        image.SaveAsPng(ms);
        ms.Position = 0;
        var bytes = ms.ToArray();
        // ImreadModes.Color decodes to three-channel BGR, so alpha is dropped and grey input is
        // expanded.
        return Mat.FromImageData(bytes, ImreadModes.Color);
    }

    /// <summary>
    /// OpenCV Mat 转 ImageSharp Image
    /// </summary>
    public static Image<TPixel> ToImageSharp<TPixel>(this Mat mat)
        where TPixel : unmanaged, IPixel<TPixel>
    {
        var bytes = mat.ToBytes(".png");
        using var ms = new MemoryStream(bytes);
        // Image.Load converts the decoded PNG pixels to TPixel.
        return Image.Load<TPixel>(ms);
    }
}
