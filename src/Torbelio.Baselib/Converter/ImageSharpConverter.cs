/*
 * Copies an Rgb24 image's pixels into a new packed array of width×height×3 bytes, one R,G,B triple
 * per pixel.
 */
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Converter
{
    public class ImageSharpConverter
    {
        public static byte[] ToBytes(Image<Rgb24> image)
        {
            ArgumentNullException.ThrowIfNull(image);
            var pixels = new byte[image.Width * image.Height * 3];
            image.CopyPixelDataTo(pixels);

            return pixels;
        }
    }
}
