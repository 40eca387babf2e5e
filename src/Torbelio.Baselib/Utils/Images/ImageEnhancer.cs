/*
 * Point and neighbourhood operations on 8-bit grayscale buffers, one byte per pixel in row-major
 * order. Each public method allocates and returns a new array and leaves the input untouched,
 * except that HistogramEqualization returns the input array itself when it is empty. GaussianBlur
 * gets its weights from CreateGaussianKernel and convolves only where the whole window fits.
 */
using System.Linq;

namespace Torbelio.Baselib.Utils.Images;

// 图像增强工具类
public static class ImageEnhancer
{
    public static byte[] AdjustBrightness(byte[] gray, int brightness)
    {
        var result = new byte[gray.Length];

        for (var i = 0; i < gray.Length; i++)
        {
            // The addition is done in int so the clamp can catch out-of-range results: 250 + 10 =
            // 260 becomes 255, and 5 - 20 = -15 becomes 0.
            var value = gray[i] + brightness;
            result[i] = (byte)System.Math.Clamp(value, 0, 255);
        }

        return result;
    }

    public static byte[] AdjustContrast(byte[] gray, float contrast)
    {
        var result = new byte[gray.Length];

        for (var i = 0; i < gray.Length; i++)
        {
            // Distance from mid-grey 128 is scaled, so 128 stays fixed. With contrast 1.5, 200
            // becomes 236 and 100 becomes 86, and the float-to-byte cast truncates any fraction.
            var value = (gray[i] - 128) * contrast + 128f;
            result[i] = (byte)System.Math.Clamp(value, 0f, 255f);
        }

        return result;
    }

    public static byte[] HistogramEqualization(byte[] gray)
    {
        if (gray.Length == 0) return gray;

        var histogram = new int[256];
        foreach (var value in gray)
        {
            histogram[value]++;
        }

        var cdf = new int[256];
        cdf[0] = histogram[0];
        for (var i = 1; i < 256; i++)
        {
            cdf[i] = cdf[i - 1] + histogram[i];
        }

        // cdfMin is the count of the darkest value present, which maps that value to 0 and the
        // brightest to 255. For [10,10,20,30] the cdf is 2,3,4 and cdfMin is 2, so 10→0, 20→127
        // (127.5 truncated) and 30→255.
        var cdfMin = cdf.First(x => x > 0);
        var totalPixels = gray.Length;

        var result = new byte[gray.Length];
        for (var i = 0; i < gray.Length; i++)
        {
            var value = (int)((cdf[gray[i]] - cdfMin) * 255f / (totalPixels - cdfMin));
            result[i] = (byte)System.Math.Clamp(value, 0, 255);
        }

        return result;
    }

    public static byte[] GaussianBlur(byte[] gray, int width, int height, int kernelSize = 3)
    {
        var result = new byte[gray.Length];
        var kernel = CreateGaussianKernel(kernelSize);
        var halfSize = kernelSize / 2;

        // Only pixels whose whole kernel window lies inside the image are computed, so a border
        // halfSize rows and columns wide stays 0 in the fresh result array. Indexing assumes gray
        // holds width*height bytes row-major.
        for (var y = halfSize; y < height - halfSize; y++)
        {
            for (var x = halfSize; x < width - halfSize; x++)
            {
                var sum = 0f;

                for (var ky = -halfSize; ky <= halfSize; ky++)
                {
                    for (var kx = -halfSize; kx <= halfSize; kx++)
                    {
                        var index = (y + ky) * width + (x + kx);
                        sum += gray[index] * kernel[ky + halfSize, kx + halfSize];
                    }
                }

                result[y * width + x] = (byte)System.Math.Clamp(sum, 0f, 255f);
            }
        }

        return result;
    }

    private static float[,] CreateGaussianKernel(int size)
    {
        var kernel = new float[size, size];
        // Sigma grows with the kernel. For size 3, sigma is 1 and halfSize is 1, and the raw
        // weights are 1 at the centre, about 0.607 on the edges and 0.368 at the corners, summing
        // to about 4.90.
        var sigma = size / 3.0f;
        var sum = 0f;
        var halfSize = size / 2;

        for (var y = -halfSize; y <= halfSize; y++)
        {
            for (var x = -halfSize; x <= halfSize; x++)
            {
                var value = (float)System.Math.Exp(-(x * x + y * y) / (2 * sigma * sigma));
                kernel[y + halfSize, x + halfSize] = value;
                sum += value;
            }
        }

        // 归一化
        for (var y = 0; y < size; y++)
        {
            for (var x = 0; x < size; x++)
            {
                // Dividing by the sum makes the weights total 1, so blurring keeps overall
                // brightness; in the size-3 case the centre weight becomes about 0.204.
                kernel[y, x] /= sum;
            }
        }

        return kernel;
    }
}
