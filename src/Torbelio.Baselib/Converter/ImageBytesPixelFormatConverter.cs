/*
 * Converts and transforms raw 8-bit pixel buffers held as tightly packed byte arrays with no row
 * padding. It covers gray/RGB/BGR/BGRA channel reordering and gray-only resize, rotate and mirror.
 * Every method returns a new array, or an empty one for empty input.
 */
using System;

namespace Torbelio.Baselib.Converter
{
    public class ImageBytesPixelFormatConverter
    {
        /// <summary>
        /// Gray8 转 BGRA
        /// </summary>
        public static byte[] GrayToBgra(byte[] gray)
        {
            if (gray.Length == 0)
                return Array.Empty<byte>();

            // Each gray byte becomes four bytes with alpha fixed at 255, making the result fully
            // opaque.
            var bgra = new byte[gray.Length * 4];
            for (int i = 0; i < gray.Length; i++)
            {
                int j = i * 4;
                byte v = gray[i];
                bgra[j] = v;     // B
                bgra[j + 1] = v; // G
                bgra[j + 2] = v; // R
                bgra[j + 3] = 255; // A
            }

            return bgra;
        }

        /// <summary>
        /// BGRA 转 Gray8 (应用灰度公式)
        /// </summary>
        public static byte[] BgraToGray(byte[] bgra)
        {
            if (bgra.Length == 0)
                return Array.Empty<byte>();

            // Integer division drops any trailing bytes that do not form a whole 4-byte pixel;
            // alpha is read nowhere.
            var gray = new byte[bgra.Length / 4];
            for (int i = 0; i < gray.Length; i++)
            {
                // The weighted sum is truncated by the byte cast, not rounded; for example pure
                // red 100 gives 29.9, stored as 29.
                int j = i * 4;
                byte b = bgra[j];
                byte g = bgra[j + 1];
                byte r = bgra[j + 2];
                // A 通道不参与灰度计算

                // 灰度公式: Gray = 0.299*R + 0.587*G + 0.114*B
                gray[i] = (byte)(r * 0.299 + g * 0.587 + b * 0.114);
            }

            return gray;
        }

        /// <summary>
        /// Gray8 转 RGB24 (灰度到 RGB)
        /// </summary>
        /// <param name="gray">灰度图像</param>
        /// <returns>RGB24 图像</returns>
        public static byte[] GrayToRgb(byte[] gray)
        {
            if (gray.Length == 0)
                return Array.Empty<byte>();

            var rgb = new byte[gray.Length * 3];
            for (int i = 0; i < gray.Length; i++)
            {
                int j = i * 3;
                byte v = gray[i];
                rgb[j] = v;
                rgb[j + 1] = v;
                rgb[j + 2] = v;
            }

            return rgb;
        }

        /// <summary>
        /// RGB24 转 Gray8
        /// </summary>
        public static byte[] RgbToGray(byte[] rgb)
        {
            if (rgb.Length == 0)
                return Array.Empty<byte>();

            // Unlike BgraToGray, a partial trailing pixel is rejected here instead of silently
            // ignored.
            if (rgb.Length % 3 != 0)
                throw new ArgumentException("RGB数据长度必须是3的倍数");

            int pixelCount = rgb.Length / 3;
            var gray = new byte[pixelCount];

            for (int i = 0; i < pixelCount; i++)
            {
                int j = i * 3;
                byte r = rgb[j];
                byte g = rgb[j + 1];
                byte b = rgb[j + 2];
                // 灰度公式：Gray = 0.299*R + 0.587*G + 0.114*B
                gray[i] = (byte)((r * 0.299) + (g * 0.587) + (b * 0.114));
            }

            return gray;
        }

        /// <summary>
        /// RGB24 <-> BGR24 互转 (交换 R 和 B)
        /// </summary>
        public static byte[] RgbToBgr(byte[] rgb)
        {
            if (rgb.Length == 0)
                return Array.Empty<byte>();

            var bgr = new byte[rgb.Length];
            // Swapping bytes 0 and 2 of each triple is its own inverse, which is why BgrToRgb
            // simply delegates here.
            for (int i = 0; i < rgb.Length; i += 3)
            {
                bgr[i] = rgb[i + 2];     // B = R
                bgr[i + 1] = rgb[i + 1]; // G
                bgr[i + 2] = rgb[i];     // R = B
            }

            return bgr;
        }

        public static byte[] BgrToRgb(byte[] bgr)
            => RgbToBgr(bgr);

        /// <summary>
        /// RGB24 转 BGRA
        /// </summary>
        public static byte[] RgbToBgra(byte[] rgb)
        {
            if (rgb.Length == 0)
                return Array.Empty<byte>();

            var bgra = new byte[(rgb.Length / 3) * 4];
            for (int i = 0; i < rgb.Length; i += 3)
            {
                // Output index is the pixel number times four; for example input offset 6 is pixel
                // 2, written at offset 8.
                int outIndex = (i / 3) * 4;
                bgra[outIndex] = rgb[i + 2];   // B
                bgra[outIndex + 1] = rgb[i + 1];   // G
                bgra[outIndex + 2] = rgb[i];     // R
                bgra[outIndex + 3] = 255;          // A (阿尔法通道)
            }

            return bgra;
        }

        /// <summary>
        /// BGR24 转 BGRA
        /// </summary>
        public static byte[] BgrToBgra(byte[] bgr)
        {
            if (bgr.Length == 0)
                return Array.Empty<byte>();

            var bgra = new byte[(bgr.Length / 3) * 4];
            for (int i = 0; i < bgr.Length; i += 3)
            {
                int outIndex = (i / 3) * 4;
                bgra[outIndex] = bgr[i];       // B
                bgra[outIndex + 1] = bgr[i + 1];   // G
                bgra[outIndex + 2] = bgr[i + 2];   // R
                bgra[outIndex + 3] = 255;          // A
            }

            return bgra;
        }

        /// <summary>
        /// Gray8 图像缩放（简单最近邻）
        /// </summary>
        public static byte[] ResizeGray(byte[] gray, int origWidth, int origHeight, int newWidth, int newHeight)
        {
            if (gray.Length == 0)
                return Array.Empty<byte>();

            var resized = new byte[newWidth * newHeight];
            // Nearest neighbour by truncation: shrinking width 4 to 2 gives ratio 2, so output x=1
            // samples source x=2; enlarging 2 to 4 gives ratio 0.5, so x=3 samples x=1.
            float wRatio = (float)origWidth / newWidth;
            float hRatio = (float)origHeight / newHeight;

            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    int srcX = (int)(x * wRatio);
                    int srcY = (int)(y * hRatio);
                    // The source is assumed to be origWidth×origHeight bytes row by row; the
                    // length of gray is not checked against these sizes.
                    int srcIndex = srcY * origWidth + srcX;
                    int dstIndex = y * newWidth + x;
                    resized[dstIndex] = gray[srcIndex];
                }
            }

            return resized;
        }

        /// <summary>
        /// Gray8 旋转 90°
        /// </summary>
        public static byte[] Rotate90Gray(byte[] gray, int width, int height)
        {
            if (gray.Length == 0)
                return Array.Empty<byte>();

            var rotated = new byte[gray.Length];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int srcIndex = y * width + x;
                    // Rotates clockwise into a buffer that is height wide and width tall. Source
                    // pixel (x, y) lands in output row x and column height-1-y, so the top-left
                    // pixel moves to the top-right.
                    int dstIndex = x * height + (height - 1 - y);
                    rotated[dstIndex] = gray[srcIndex];
                }
            }

            return rotated;
        }

        /// <summary>
        /// Gray8 水平翻转
        /// </summary>
        public static byte[] MirrorGray(byte[] gray, int width)
        {
            if (gray.Length == 0)
                return Array.Empty<byte>();

            var mirrored = new byte[gray.Length];
            // The row count comes from the array length, so any trailing partial row is left as
            // zeros in the output.
            int height = gray.Length / width;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int srcIndex = y * width + x;
                    // Only the column is reversed; each row stays in place.
                    int dstIndex = y * width + (width - 1 - x);
                    mirrored[dstIndex] = gray[srcIndex];
                }
            }

            return mirrored;
        }
    }
}
