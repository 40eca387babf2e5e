/*
 * Pads an ImageSharp image to a square, and cuts rectangles out of raw, tightly packed camera
 * buffers. CropCircle turns a center and a size into a square and hands it to Crop. Crop validates
 * the bounds, derives bytes per pixel from the pixel type code, and dispatches to one of three row
 * copiers that share the same stride arithmetic.
 */
using Torbelio.Baselib.Enums.Optics;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Torbelio.Baselib.Utils.Images;

public static class ImageCutUtils
{
    public static Image<Rgb24> FillToSquare(Image<Rgb24> image)
    {
        var srcWidth = image.Width;
        var srcHeight = image.Height;

        // An already square input is returned as the same instance, not a copy.
        if (srcWidth == srcHeight)
            return image;
        var size = srcWidth > srcHeight ? srcWidth : srcHeight;
        // A 300x200 image gives size 300, offsetX 0 and offsetY 50, centering the source; the
        // uncovered strips keep the new image's default pixels.
        var offsetX = (size - srcWidth) >> 1; // Shift operation for integer division
        var offsetY = (size - srcHeight) >> 1; // Shift operation for integer division
        var squareImage = new Image<Rgb24>(size, size);
        squareImage.Mutate(x => x.DrawImage(image, new Point(offsetX, offsetY), 1.0f));
        return squareImage;
    }

    public static byte[] CropCircle(byte[] imageBytes, PixelType pixelType, int width, int height,
        Point center, int size)
    {
        // Only a square is cut; nothing is masked to a circle. Center (100, 100) with size 51
        // starts at (75, 75) because size / 2 truncates. A square reaching past an edge makes Crop
        // throw rather than clip.
        var startX = center.X - size / 2;
        var startY = center.Y - size / 2;
        var bounds = new Rectangle(startX, startY, size, size);
        return Crop(imageBytes, pixelType, width, height, bounds);
    }


    public static byte[] Crop(byte[] imageBytes, PixelType pixelType, int width, int height, Rectangle bounds)
    {
        ArgumentNullException.ThrowIfNull(imageBytes);
        if (width <= 0 || height <= 0) throw new ArgumentException("Invalid image size.");
        if (bounds.Width <= 0 || bounds.Height <= 0) throw new ArgumentException("Invalid bounds size.");
        // Right and Bottom are exclusive ends, so a crop may touch the last column or row but not
        // pass it.
        if (bounds.Left < 0 || bounds.Top < 0 || bounds.Right > width || bounds.Bottom > height)
            throw new ArgumentException("Bounds is out of image region.");

        var left = bounds.Left;
        var top = bounds.Top;
        var cropWidth = bounds.Width;
        var cropHeight = bounds.Height;

        var bytesPerPixel = pixelType.Code switch
        {
            "PixelType_Gvsp_Mono8" => 1,
            "PixelType_Gvsp_RGB8_Packed" => 3,
            "PixelType_Gvsp_BGRA8_Packed" => 4,
            _ => throw new NotImplementedException("Pixel type " + pixelType.Desc + " not implemented")
        };


        // Rows are taken to have no padding, so one source row is exactly width times bytes per
        // pixel.
        var srcStride = width * bytesPerPixel; // 源行跨度(字节)
        var dstStride = cropWidth * bytesPerPixel; // 目标行跨度(字节)
        // Destination rows are packed back to back, so dstStride also advances exactly one row.
        var cropped = new byte[dstStride * cropHeight];

        // Must list the same codes as the switch above; any other code throws
        // NotImplementedException.
        return pixelType.Code switch
        {
            "PixelType_Gvsp_Mono8" => CropMono8(imageBytes, srcStride, dstStride, left, top, cropWidth, cropHeight,
                cropped),
            "PixelType_Gvsp_RGB8_Packed" => CropRgb24(imageBytes, srcStride, dstStride, left, top, cropWidth,
                cropHeight, cropped),
            "PixelType_Gvsp_BGRA8_Packed" => CropBgra32(imageBytes, srcStride, dstStride, left, top, cropWidth,
                cropHeight, cropped),
            _ => throw new NotImplementedException("Pixel type " + pixelType.Desc + " not implemented")
        };
    }

    private static byte[] CropMono8(byte[] src, int srcStride, int dstStride, int x, int y, int w, int h, byte[] dst)
    {
        // For a 640-wide Mono8 frame, x 10 and y 20 start at 20 * 640 + 10 = 12810.
        int srcOffset = y * srcStride + x;
        int dstOffset = 0;
        for (int i = 0; i < h; i++)
        {
            Buffer.BlockCopy(src, srcOffset, dst, dstOffset, w); // 一次性拷贝整行
            srcOffset += srcStride;
            dstOffset += dstStride;
        }

        return dst;
    }

    private static byte[] CropRgb24(byte[] src, int srcStride, int dstStride, int x, int y, int w, int h, byte[] dst)
    {
        // The column offset is scaled by 3 bytes per pixel, unlike Mono8 where one pixel is one
        // byte.
        int srcXBytes = x * 3;
        int srcOffset = y * srcStride + srcXBytes;
        int dstOffset = 0;
        for (int i = 0; i < h; i++)
        {
            Buffer.BlockCopy(src, srcOffset, dst, dstOffset, w * 3);
            srcOffset += srcStride;
            dstOffset += dstStride;
        }

        return dst;
    }

    private static byte[] CropBgra32(byte[] src, int srcStride, int dstStride, int x, int y, int w, int h, byte[] dst)
    {
        // Four bytes per pixel, so each row slice copied below is w * 4 bytes long.
        int srcXBytes = x * 4;
        int srcOffset = y * srcStride + srcXBytes;
        int dstOffset = 0;
        for (int i = 0; i < h; i++)
        {
            Buffer.BlockCopy(src, srcOffset, dst, dstOffset, w * 4);
            srcOffset += srcStride;
            dstOffset += dstStride;
        }

        return dst;
    }
}
