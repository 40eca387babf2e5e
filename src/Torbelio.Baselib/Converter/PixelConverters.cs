/*
 * Converts a raw pixel buffer in one of several camera formats to packed 8-bit BGRA. ToBgra8888
 * picks a private converter by PixelType and throws for formats it does not handle. Each converter
 * checks the buffer length against w×h and writes a new w×h×4 array.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Converter
{
    public static class PixelConverters
    {
        /// <summary>
        /// 将任意格式像素转换为 32位BGRA8888 (带 alpha)
        /// </summary>
        public static byte[] ToBgra8888(byte[] src, int width, int height, PixelType type)
        {
            // For BGRA input the caller gets back the same array instance, with no length check.
            if (type == PixelType.Bgra8Packed)
                return src; // 已经是目标格式，直接返回

            if (type == PixelType.Rgb8Packed)
                return FromRgb888(src, width, height);
            if (type == PixelType.Rgba8Packed)
                return FromRgba8888(src, width, height);
            if (type == PixelType.Bgr8Packed)
                return FromBgr24(src, width, height);
            if (type == PixelType.Mono8)
                return FromGray8(src, width, height);
            if (type == PixelType.Mono16)
                return FromGray16(src, width, height);
            if (type == PixelType.Mono1P)
                return FromMono1(src, width, height);

            // Bayer mosaics get their own message so they can be told apart from unknown formats.
            if (type == PixelType.BayerRg8 || type == PixelType.BayerGr8 ||
                type == PixelType.BayerGb8 || type == PixelType.BayerBg8)
            {
                throw new NotSupportedException($"Bayer 格式暂未实现: {type}");
            }

            throw new NotSupportedException($"不支持的像素格式: {type}");
        }

        // ---------------- 各格式转换 ----------------

        private static byte[] FromRgb888(byte[] rgb, int w, int h)
        {
            // The exact packed size is required; for example 640×480 RGB must be 921600 bytes.
            if (rgb.Length != w * h * 3)
                throw new ArgumentException($"RGB 数据长度不匹配: {rgb.Length} != {w * h * 3}", nameof(rgb));

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            // i walks 3-byte source pixels and j walks 4-byte output pixels in step.
            for (int i = 0, j = 0; i < rgb.Length; i += 3, j += 4)
            {
                span[j] = rgb[i + 2]; // B
                span[j + 1] = rgb[i + 1]; // G
                span[j + 2] = rgb[i]; // R
                span[j + 3] = 255; // A
            }
            return bgra;
        }

        private static byte[] FromRgba8888(byte[] rgba, int w, int h)
        {
            if (rgba.Length != w * h * 4)
                throw new ArgumentException($"RGBA 数据长度不匹配: {rgba.Length} != {w * h * 4}", nameof(rgba));

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            // Source and output both use 4 bytes per pixel, so a single index serves both; only R
            // and B trade places and alpha is kept.
            for (int i = 0; i < rgba.Length; i += 4)
            {
                span[i] = rgba[i + 2]; // B
                span[i + 1] = rgba[i + 1]; // G
                span[i + 2] = rgba[i];     // R
                span[i + 3] = rgba[i + 3]; // A
            }
            return bgra;
        }

        private static byte[] FromBgr24(byte[] bgr, int w, int h)
        {
            if (bgr.Length != w * h * 3)
                throw new ArgumentException($"BGR 数据长度不匹配: {bgr.Length} != {w * h * 3}", nameof(bgr));

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            for (int i = 0, j = 0; i < bgr.Length; i += 3, j += 4)
            {
                span[j] = bgr[i]; // B
                span[j + 1] = bgr[i + 1]; // G
                span[j + 2] = bgr[i + 2]; // R
                span[j + 3] = 255;        // A
            }
            return bgra;
        }

        private static byte[] FromGray8(byte[] gray, int w, int h)
        {
            if (gray.Length != w * h)
                throw new ArgumentException($"Gray8 数据长度不匹配: {gray.Length} != {w * h}", nameof(gray));

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            for (int i = 0, j = 0; i < gray.Length; i++, j += 4)
            {
                byte v = gray[i];
                span[j] = v;      // B
                span[j + 1] = v;  // G
                span[j + 2] = v;  // R
                span[j + 3] = 255; // A
            }
            return bgra;
        }

        private static byte[] FromGray16(byte[] gray16, int w, int h)
        {
            if (gray16.Length != w * h * 2)
                throw new ArgumentException("Gray16 数据长度不匹配");

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            for (int i = 0, j = 0; i < gray16.Length; i += 2, j += 4)
            {
                // Samples are little-endian: the first byte is the low byte.
                ushort v = (ushort)(gray16[i + 0] | (gray16[i + 1] << 8));
                // Keeping the high byte maps 0–65535 onto 0–255; for example 0x1234 becomes 0x12
                // (18) and 65535 becomes 255.
                byte g8 = (byte)(v >> 8); // 16bit → 8bit 缩放
                span[j] = g8;
                span[j + 1] = g8;
                span[j + 2] = g8;
                span[j + 3] = 255;
            }
            return bgra;
        }

        private static byte[] FromMono1(byte[] mono, int w, int h)
        {
            // Each byte holds eight pixels, so at least w×h bits are needed; extra bytes are
            // ignored.
            if (mono.Length * 8 < w * h)
                throw new ArgumentException("Mono1 数据长度不足");

            var bgra = new byte[w * h * 4];
            var span = bgra.AsSpan();

            // Bits run on across row ends with no per-row padding; with width 10, row 1 starts at
            // bit 2 of byte 1.
            for (int i = 0, j = 0; j < mono.Length && i < bgra.Length; j++)
            {
                byte bits = mono[j];
                for (int bit = 0; bit < 8 && i < bgra.Length; bit++, i += 4)
                {
                    // The most significant bit is the first pixel; a set bit becomes white (255)
                    // and a clear bit black, so 0x80 gives one white pixel followed by seven black
                    // ones.
                    byte v = (byte)(((bits >> (7 - bit)) & 1) * 255);
                    span[i] = v;
                    span[i + 1] = v;
                    span[i + 2] = v;
                    span[i + 3] = 255;
                }
            }
            return bgra;
        }
    }
}
