using System.Runtime.InteropServices;
using Avalonia.Media.Imaging;
using OpenCvSharp;

namespace Torbelio.Baselib.Extensions.Images;

public static class BitmapExtensions
{
    /// <summary>
    /// 将 Bitmap 转换為 Mat
    /// </summary>
    /// <param name="bitmap"></param>
    /// <returns></returns>
    public static Mat ToMat(this Bitmap bitmap)
    {
        // Only WriteableBitmap exposes its pixel buffer through Lock.
        if (bitmap is not WriteableBitmap writableBitmap)
            throw new InvalidOperationException("Bitmap is not of type WriteableBitmap");
        using var buffer = writableBitmap.Lock();
        // The Mat wraps the locked buffer and assumes 4 bytes per pixel; a copy is returned while
        // the lock is still held, so the result owns its pixels.
        using var mat    = Mat.FromPixelData(buffer.Size.Height, buffer.Size.Width, MatType.CV_8UC4, buffer.Address,
            buffer.RowBytes);
        return mat.Clone();
    }

    /// <summary>
    /// 将 Bitmap 转换为 BGRA8888 字节数组
    /// </summary>
    /// <param name="bitmap"></param>
    /// <returns></returns>
    public static byte[] ToBgra8888(this Bitmap bitmap)
    {
        if (bitmap is not WriteableBitmap writableBitmap)
            throw new InvalidOperationException("Bitmap is not of type WriteableBitmap");

        // Assumes tightly packed rows; if RowBytes is larger than width × 4, the copy misses the
        // end of the buffer.
        var pixels = new byte[writableBitmap.PixelSize.Width * writableBitmap.PixelSize.Height * 4];

        using var lockedBitmap = writableBitmap.Lock();
        Marshal.Copy(lockedBitmap.Address, pixels, 0, pixels.Length);

        return pixels;
    }

    public static byte[] ToMono8(this Bitmap bitmap)
    {
        if (bitmap is WriteableBitmap writableBitmap)
        {
            using var mat = writableBitmap.ToMat();
            // Assumes the channel order is BGRA.
            using var mono = mat.CvtColor(ColorConversionCodes.BGRA2GRAY);
            // Returns an empty array if the data cannot be read out.
            return mono.GetArray(out byte[] byteArray) ? byteArray : [];

        }

        throw new InvalidOperationException("Bitmap is not of type WriteableBitmap");
    }
}
