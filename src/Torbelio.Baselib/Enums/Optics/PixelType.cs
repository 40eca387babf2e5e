/*
 * Defines the pixel formats as members that each carry a code string and a byte count per pixel,
 * and maps a format to the channel count and OpenCvSharp MatType of an interleaved Mat that can
 * hold its pixels. Each static field registers itself through the base constructor, so a code
 * string resolves back to its member by lookup. GetMatInfo sorts formats by substrings of their
 * codes in a fixed order. It first rejects formats that need decoding, unpacking or colour
 * conversion, then handles mono, Bayer, colour and 3D coordinate formats, and sizes anything left
 * by bytes per pixel alone. Valid exposes a fixed list of three members.
 */
using System;
using System.Collections.Generic;
using OpenCvSharp;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 像素格式类
/// </summary>
public sealed class PixelType : BaseEnum<PixelType>
{
    /// <summary>
    /// The base constructor runs first and adds this instance to the shared member list, so any
    /// PixelType built here, not just the static fields, becomes findable by code; when two
    /// instances share a code, FindMemberByStr returns the one registered first.
    /// </summary>
    public PixelType(string code, string desc, int bytesPerPixel) : base(code, desc)
    {
        // Undefined and Jpeg pass 0 here; GetMatInfo rejects Jpeg by name and throws for Undefined
        // when its size maps to no Mat type.
        BytesPerPixel = bytesPerPixel;
    }

    /// <summary>
    /// 一个像素使用的字节数（PC 常称为"位深"）
    /// </summary>
    public int BytesPerPixel { get; }

    /// <summary>
    /// Builds a new three-element array on every read, so each caller gets its own copy; the fields
    /// it reads are already set because static initialisers run before any static member is used.
    /// </summary>
    public static IReadOnlyList<PixelType> Valid => new[] { Mono8, BayerRg8, Bgr8Packed };

    /// <summary>
    /// Checks run top to bottom and the first match decides, so moving a test changes results:
    /// BayerRG10_Packed must be rejected by the packed rule before the Bayer branch would map its 2
    /// bytes to CV_16UC1. Returns the channel count with a MatType, or throws NotSupportedException
    /// for data that needs work first and for sizes that fit no interleaved layout.
    /// </summary>
    public (int channels, MatType matType) GetMatInfo()
    {
        // 辅助方法：根据通道数和每通道字节数选择合法的 MatType
        MatType MatTypeFor(int channels, int bytesPerChannel)
        {
            // Accepts only 1, 3 or 4 channels with 1, 2 or 4 bytes each, and 4-byte channels are
            // always float; 2 channels, or 3 bytes per channel, throw. For example MatTypeFor(3,
            // 2) gives CV_16UC3.
            return channels switch
            {
                1 => bytesPerChannel switch
                {
                    1 => MatType.CV_8UC1,
                    2 => MatType.CV_16UC1,
                    4 => MatType.CV_32FC1,
                    _ => throw new NotSupportedException(
                        $"Unsupported channel/byte-per-channel combination: channels={channels}, bytesPerChannel={bytesPerChannel}")
                },
                3 => bytesPerChannel switch
                {
                    1 => MatType.CV_8UC3,
                    2 => MatType.CV_16UC3,
                    4 => MatType.CV_32FC3,
                    _ => throw new NotSupportedException(
                        $"Unsupported channel/byte-per-channel combination: channels={channels}, bytesPerChannel={bytesPerChannel}")
                },
                4 => bytesPerChannel switch
                {
                    1 => MatType.CV_8UC4,
                    2 => MatType.CV_16UC4,
                    4 => MatType.CV_32FC4,
                    _ => throw new NotSupportedException(
                        $"Unsupported channel/byte-per-channel combination: channels={channels}, bytesPerChannel={bytesPerChannel}")
                },
                _ => throw new NotSupportedException(
                    $"Unsupported channel/byte-per-channel combination: channels={channels}, bytesPerChannel={bytesPerChannel}")
            };
        }

        // 快速拒绝：JPEG 必须先 Imdecode，不能直接构造 Mat
        if (Code == "PixelType_Gvsp_Jpeg")
            throw new NotSupportedException(
                "JPEG compressed data: decode (Imdecode) before converting to Mat.");

        // 拒绝 planar / packed / YUV420 / 10/12 位未展开格式（经验拒绝 / 需要后续处理）
        if (Code.Contains("_Planar")
            || (Code.Contains("_Packed") && (Code.Contains("10") || Code.Contains("12")))
            || (Code.EndsWith("_Packed") && (Code.StartsWith("PixelType_Gvsp_YUV420") ||
                                             Code.StartsWith("PixelType_Gvsp_YUV420SP"))))
            throw new NotSupportedException(
                $"PixelType {Code} is planar/packed or requires unpacking; decode/unpack before converting to Mat.");

        // 拒绝 YUV420（除非展开到 BGR）
        if (Code.Contains("YUV420") || Code.Contains("NV12") || Code.Contains("NV21") || Code.Contains("YUV420SP"))
            throw new NotSupportedException(
                $"PixelType {Code} is YUV420/NV12/NV21 and requires YUV->BGR conversion before creating an interleaved Mat.");

        // 快速 mono / bayer 检查
        if (Code.StartsWith("PixelType_Gvsp_Mono") || Code.StartsWith("PixelType_Gvsp_HB_Mono"))
        {
            // Packed Mono codes were already rejected above, so only unpacked Mono reaches here.
            // Mono1p, Mono2p and Mono4p carry 1 byte, so they map to CV_8UC1; Mono8_Signed maps to CV_8SC1.
            // Mono10, Mono12, Mono14 and Mono16 carry 2 bytes and map to CV_16UC1.
            return BytesPerPixel switch
            {
                1 => (1, Code.EndsWith("_Signed") ? MatType.CV_8SC1 : MatType.CV_8UC1),
                2 => (1, MatType.CV_16UC1),
                4 => (1, MatType.CV_32FC1),
                _ => throw new NotSupportedException(
                    $"Unsupported Mono BytesPerPixel={BytesPerPixel} for {Code}")
            };
        }

        // Bayer data stays a single channel of raw mosaic samples; packed 10- and 12-bit Bayer
        // codes were rejected above, so 1 byte gives CV_8UC1 and 2 bytes CV_16UC1, as for
        // BayerGR12.
        if (Code.Contains("Bayer") || Code.Contains("_Bayer"))
        {
            return BytesPerPixel switch
            {
                1 => (1, MatType.CV_8UC1),
                2 => (1, MatType.CV_16UC1),
                _ => throw new NotSupportedException(
                    $"Unsupported Bayer BytesPerPixel={BytesPerPixel} for {Code}")
            };
        }

        // 拒绝 YUV422 / YUYV / UYVY 及 4:2:2 / 4:1:1 的 YUV、YCBCR（这些需要 conversion），因为不能直接构造 Mat
        if (Code.Contains("422") || Code.Contains("411") || Code.Contains("YUYV") || Code.Contains("UYVY"))
            throw new NotSupportedException(
                $"PixelType {Code} (YUV422 / YUYV / UYVY / 4:2:2 / 4:1:1) requires explicit conversion to BGR.");

        // 根据代码语义检测通道数（优先于 BytesPerPixel 推断）
        bool hasAlpha = Code.Contains("RGBA") || Code.Contains("RGBA8") || Code.Contains("Rgba");
        // Every RGBA code also contains RGB and every BGRA code contains BGR, so the alpha test
        // must run first: RGBA8 at 4 bytes reaching the 3-channel branch would fail its
        // divisibility check.
        bool hasAlphaBgra = Code.Contains("BGRA") || Code.Contains("BGRA8") || Code.Contains("Bgra");
        bool hasRgb = Code.Contains("RGB") || Code.Contains("_RGB") || Code.Contains("Rgb");
        bool hasBgr = Code.Contains("BGR") || Code.Contains("_BGR") || Code.Contains("Bgr");

        if (hasAlpha || hasAlphaBgra)
        {
            // Zero passes the modulo test below, so it is caught here with its own message.
            if (BytesPerPixel == 0) throw new NotSupportedException($"BytesPerPixel is zero for {Code}");
            if (BytesPerPixel % 4 != 0)
                throw new NotSupportedException(
                    $"BytesPerPixel ({BytesPerPixel}) is not divisible by channels (4) for {Code}");
            // BGRA16 at 8 bytes gives 8 / 4 = 2 bytes per channel and so CV_16UC4; BGRA8 at 4
            // bytes gives CV_8UC4.
            int bytesPerChannel = BytesPerPixel / 4;
            return (4, MatTypeFor(4, bytesPerChannel));
        }

        if (hasRgb || hasBgr)
        {
            if (BytesPerPixel == 0) throw new NotSupportedException($"BytesPerPixel is zero for {Code}");
            // RGB565 and BGR565 hold three channels in 2 bytes, so they fail here with 2 % 3 = 2.
            if (BytesPerPixel % 3 != 0)
                throw new NotSupportedException(
                    $"PixelType {Code} has BytesPerPixel={BytesPerPixel} which is not directly mappable to an interleaved 3-channel Mat. Unpack/convert first.");
            // BGR8 at 3 bytes gives CV_8UC3, and RGB16 at 6 bytes gives 6 / 3 = 2, so CV_16UC3.
            int bytesPerChannel = BytesPerPixel / 3;
            return (3, MatTypeFor(3, bytesPerChannel));
        }

        // 支持 Coord3D 格式（根据 BytesPerPixel 选择通道数）
        if (Code.StartsWith("PixelType_Gvsp_Coord3D") || Code.StartsWith("PixelType_Gvsp_COORD3D"))
        {
            // Coord3D data is taken as 4-byte components, one channel per 4 bytes: float for the
            // 32f codes, 32-bit signed integer for the integer 32 codes. Planar Coord3D codes were
            // already rejected.
            if (BytesPerPixel % 4 == 0)
            {
                // ABC32f at 12 bytes gives 12 / 4 = 3 channels, and A32f at 4 bytes gives 1.
                int channels = BytesPerPixel / 4;
                if (channels is < 1 or > 4)
                    throw new NotSupportedException(
                        $"Coord3D BytesPerPixel={BytesPerPixel} maps to unsupported channel count {channels}");
                // The 8-byte codes such as AC32f and AB32 give 2 channels, which MatTypeFor does
                // not accept, so they throw there. ABC32, A32 and C32 hold integers.
                var matType = MatTypeFor(channels, 4);
                // A code with 32 but not 32f swaps in the signed integer type of the same channel
                // count, so ABC32 gives CV_32SC3 while ABC32f keeps CV_32FC3;
                // COORD3D_DEPTH_PLUS_MASK has no 32 in its code and stays CV_32FC1.
                return (channels, Code.Contains("32") && !Code.Contains("32f") ? MatType.CV_32SC(channels) : matType);
            }

            // Reached when the size is not a multiple of 4, as for ABC16 at 6 bytes and C16 at 2.
            throw new NotSupportedException($"Unsupported Coord3D BytesPerPixel={BytesPerPixel} for {Code}");
        }

        // Float32 单独支持（通常为 4 字节/像素）
        if (Code == "PixelType_Gvsp_Float32") return (1, MatType.CV_32FC1);

        // Fallback
        if (Code.StartsWith("PixelType_Gvsp_HB_"))
        {
            // Uses the same divisions as the colour branches above: by 4 for an alpha code and by
            // 3 for an RGB or BGR code.
            if (hasAlpha || hasAlphaBgra)
            {
                int bytesPerChannel = BytesPerPixel / 4;
                return (4, MatTypeFor(4, bytesPerChannel));
            }

            if (hasRgb || hasBgr)
            {
                int bytesPerChannel = BytesPerPixel / 3;
                return (3, MatTypeFor(3, bytesPerChannel));
            }

            // An HB_Mono code of 1 or 2 bytes maps by size; any other size leaves the switch and
            // reaches the final size-based switch.
            if (Code.Contains("HB_Mono"))
            {
                switch (BytesPerPixel)
                {
                    case 1:
                        return (1, MatType.CV_8UC1);
                    case 2:
                        return (1, MatType.CV_16UC1);
                }
            }
        }

        // Any code left over is treated as single-channel by size alone. For example, the 1-byte
        // 4:4:4 YCBCR codes give CV_8UC1. YUV444_Packed at 3 bytes and Undefined at 0 throw.
        switch (BytesPerPixel)
        {
            case 1:
                return (1, MatType.CV_8UC1);
            case 2:
                return (1, MatType.CV_16UC1);
            // A 4-byte remainder is read as one float channel, the same result Float32 gets by
            // name above.
            case 4:
                return (1, MatType.CV_32FC1);
            default:
                throw new NotSupportedException(
                    $"PixelType {Code} with BytesPerPixel={BytesPerPixel} is not supported by GetMatInfo()");
        }
    }

    // ==================== 未定义 ====================
    public static readonly PixelType Undefined = new(
        "PixelType_Gvsp_Undefined",
        "未定义",
        0
    );

    // ==================== Mono (黑白) 系列格式 ====================
    // 占 1 bit/像素
    public static readonly PixelType Mono1P = new(
        "PixelType_Gvsp_Mono1p",
        "Mono1p",
        1
    );

    // 占 2 bit/像素
    public static readonly PixelType Mono2P = new(
        "PixelType_Gvsp_Mono2p",
        "Mono2p",
        1
    );

    // 占 4 bit/像素
    public static readonly PixelType Mono4P = new(
        "PixelType_Gvsp_Mono4p",
        "Mono4p",
        1
    );

    // 占 8 bit/像素
    public static readonly PixelType Mono8 = new(
        "PixelType_Gvsp_Mono8",
        "Mono8",
        1
    );

    // 8 bit 带符号
    public static readonly PixelType Mono8Signed = new(
        "PixelType_Gvsp_Mono8_Signed",
        "Mono8 Signed",
        1
    );

    // 占 10 bit/像素
    public static readonly PixelType Mono10 = new(
        "PixelType_Gvsp_Mono10",
        "Mono10",
        2
    );

    // 10 bit 紧凑排列
    public static readonly PixelType Mono10Packed = new(
        "PixelType_Gvsp_Mono10_Packed",
        "Mono10 Packed",
        2
    );

    // 占 12 bit/像素
    public static readonly PixelType Mono12 = new(
        "PixelType_Gvsp_Mono12",
        "Mono12",
        2
    );

    // 12 bit 紧凑排列
    public static readonly PixelType Mono12Packed = new(
        "PixelType_Gvsp_Mono12_Packed",
        "Mono12 Packed",
        2
    );

    // 占 14 bit/像素
    public static readonly PixelType Mono14 = new(
        "PixelType_Gvsp_Mono14",
        "Mono14",
        2
    );

    // 占 16 bit/像素
    public static readonly PixelType Mono16 = new(
        "PixelType_Gvsp_Mono16",
        "Mono16",
        2
    );

    // ==================== Bayer (拜耳彩色) 系列格式 ====================
    // 8 bit 色彩
    public static readonly PixelType BayerGr8 = new(
        "PixelType_Gvsp_BayerGR8",
        "Bayer GR8",
        1
    );

    /// <summary>
    /// One of the three members Valid returns; as a 1-byte Bayer code, GetMatInfo gives it one
    /// CV_8UC1 channel.
    /// </summary>
    public static readonly PixelType BayerRg8 = new(
        "PixelType_Gvsp_BayerRG8",
        "Bayer RG8",
        1
    );

    public static readonly PixelType BayerGb8 = new(
        "PixelType_Gvsp_BayerGB8",
        "Bayer GB8",
        1
    );

    /// <summary>
    /// All 1-byte Bayer codes, including RBGG8, follow the same single-channel CV_8UC1 path.
    /// </summary>
    public static readonly PixelType BayerBg8 = new(
        "PixelType_Gvsp_BayerBG8",
        "Bayer BG8",
        1
    );

    public static readonly PixelType BayerRbgg8 = new(
        "PixelType_Gvsp_BayerRBGG8",
        "Bayer RBGG8",
        1
    );

    // 10 bit 色彩
    public static readonly PixelType BayerGr10 = new(
        "PixelType_Gvsp_BayerGR10",
        "Bayer GR10",
        2
    );

    /// <summary>
    /// Unpacked 10-bit Bayer stored in 2 bytes, which GetMatInfo maps to CV_16UC1.
    /// </summary>
    public static readonly PixelType BayerRg10 = new(
        "PixelType_Gvsp_BayerRG10",
        "Bayer RG10",
        2
    );

    public static readonly PixelType BayerGb10 = new(
        "PixelType_Gvsp_BayerGB10",
        "Bayer GB10",
        2
    );

    public static readonly PixelType BayerBg10 = new(
        "PixelType_Gvsp_BayerBG10",
        "Bayer BG10",
        2
    );

    // 12 bit 色彩
    public static readonly PixelType BayerGr12 = new(
        "PixelType_Gvsp_BayerGR12",
        "Bayer GR12",
        2
    );

    /// <summary>
    /// Gets the same 2-byte CV_16UC1 result as the 10-bit codes; the bit depth plays no part in the
    /// mapping.
    /// </summary>
    public static readonly PixelType BayerRg12 = new(
        "PixelType_Gvsp_BayerRG12",
        "Bayer RG12",
        2
    );

    public static readonly PixelType BayerGb12 = new(
        "PixelType_Gvsp_BayerGB12",
        "Bayer GB12",
        2
    );

    public static readonly PixelType BayerBg12 = new(
        "PixelType_Gvsp_BayerBG12",
        "Bayer BG12",
        2
    );

    // 16 bit 色彩
    public static readonly PixelType BayerGr16 = new(
        "PixelType_Gvsp_BayerGR16",
        "Bayer GR16",
        2
    );

    /// <summary>
    /// 16-bit Bayer also maps to CV_16UC1 through the 2-byte case.
    /// </summary>
    public static readonly PixelType BayerRg16 = new(
        "PixelType_Gvsp_BayerRG16",
        "Bayer RG16",
        2
    );

    public static readonly PixelType BayerGb16 = new(
        "PixelType_Gvsp_BayerGB16",
        "Bayer GB16",
        2
    );

    public static readonly PixelType BayerBg16 = new(
        "PixelType_Gvsp_BayerBG16",
        "Bayer BG16",
        2
    );

    // Bayer 10-bit (packed)
    public static readonly PixelType BayerGr10Packed = new(
        "PixelType_Gvsp_BayerGR10_Packed",
        "Bayer GR10 Packed",
        2
    );

    /// <summary>
    /// Rejected by GetMatInfo because its code contains both _Packed and 10, so its BytesPerPixel
    /// of 2 is never used there.
    /// </summary>
    public static readonly PixelType BayerRg10Packed = new(
        "PixelType_Gvsp_BayerRG10_Packed",
        "Bayer RG10 Packed",
        2
    );

    public static readonly PixelType BayerGb10Packed = new(
        "PixelType_Gvsp_BayerGB10_Packed",
        "Bayer GB10 Packed",
        2
    );

    public static readonly PixelType BayerBg10Packed = new(
        "PixelType_Gvsp_BayerBG10_Packed",
        "Bayer BG10 Packed",
        2
    );

    // Bayer 12-bit (packed)
    public static readonly PixelType BayerGr12Packed = new(
        "PixelType_Gvsp_BayerGR12_Packed",
        "Bayer GR12 Packed",
        2
    );

    /// <summary>
    /// Rejected in GetMatInfo by the packed 12-bit rule before the Bayer branch.
    /// </summary>
    public static readonly PixelType BayerRg12Packed = new(
        "PixelType_Gvsp_BayerRG12_Packed",
        "Bayer RG12 Packed",
        2
    );

    public static readonly PixelType BayerGb12Packed = new(
        "PixelType_Gvsp_BayerGB12_Packed",
        "Bayer GB12 Packed",
        2
    );

    public static readonly PixelType BayerBg12Packed = new(
        "PixelType_Gvsp_BayerBG12_Packed",
        "Bayer BG12 Packed",
        2
    );

    // ==================== RGB/RGBA 系列格式 ====================
    // 8bit RGB
    public static readonly PixelType Rgb8Packed = new(
        "PixelType_Gvsp_RGB8_Packed",
        "RGB8 Packed",
        3
    );

    // 8bit BGR (常用)
    public static readonly PixelType Bgr8Packed = new(
        "PixelType_Gvsp_BGR8_Packed",
        "BGR8 Packed",
        3
    );

    // 8bit RGBA
    public static readonly PixelType Rgba8Packed = new(
        "PixelType_Gvsp_RGBA8_Packed",
        "RGBA8 Packed",
        4
    );

    // 8bit BGRA
    public static readonly PixelType Bgra8Packed = new(
        "PixelType_Gvsp_BGRA8_Packed",
        "BGRA8 Packed",
        4
    );

    // 10bit RGB/BGR
    public static readonly PixelType Rgb10Packed = new(
        "PixelType_Gvsp_RGB10_Packed",
        "RGB10 Packed",
        4
    );

    /// <summary>
    /// Contains _Packed and 10, so GetMatInfo rejects it before the BGR branch could divide its 4
    /// bytes by 3.
    /// </summary>
    public static readonly PixelType Bgr10Packed = new(
        "PixelType_Gvsp_BGR10_Packed",
        "BGR10 Packed",
        4
    );

    // 12bit RGB/BGR
    public static readonly PixelType Rgb12Packed = new(
        "PixelType_Gvsp_RGB12_Packed",
        "RGB12 Packed",
        6
    );

    /// <summary>
    /// Rejected as packed 12-bit, so its 6 bytes are never split into three 2-byte channels.
    /// </summary>
    public static readonly PixelType Bgr12Packed = new(
        "PixelType_Gvsp_BGR12_Packed",
        "BGR12 Packed",
        6
    );

    // 16bit RGB/BGR
    public static readonly PixelType Rgb16Packed = new(
        "PixelType_Gvsp_RGB16_Packed",
        "RGB16 Packed",
        6
    );

    /// <summary>
    /// GetMatInfo gives 6 / 3 = 2 bytes per channel, so CV_16UC3.
    /// </summary>
    public static readonly PixelType Bgr16Packed = new(
        "PixelType_Gvsp_BGR16_Packed",
        "BGR16 Packed",
        6
    );

    // 16bit RGBA/BGRA
    public static readonly PixelType Rgba16Packed = new(
        "PixelType_Gvsp_RGBA16_Packed",
        "RGBA16 Packed",
        8
    );

    /// <summary>
    /// Handled by the alpha branch: 8 / 4 = 2 bytes per channel, giving CV_16UC4.
    /// </summary>
    public static readonly PixelType Bgra16Packed = new(
        "PixelType_Gvsp_BGRA16_Packed",
        "BGRA16 Packed",
        8
    );

    // 特殊格式
    public static readonly PixelType Rgb10V1Packed = new(
        "PixelType_Gvsp_RGB10V1_Packed",
        "RGB10V1 Packed",
        4
    );

    /// <summary>
    /// Rejected as packed 10-bit through the 10 in its code.
    /// </summary>
    public static readonly PixelType Rgb10V2Packed = new(
        "PixelType_Gvsp_RGB10V2_Packed",
        "RGB10V2 Packed",
        4
    );

    /// <summary>
    /// Rejected as packed 12-bit through the 12 in its code.
    /// </summary>
    public static readonly PixelType Rgb12V1Packed = new(
        "PixelType_Gvsp_RGB12V1_Packed",
        "RGB12V1 Packed",
        6
    );

    /// <summary>
    /// Passes the packed rule, having no 10 or 12 in its code, then fails the 3-channel branch
    /// because 2 bytes don't divide by 3.
    /// </summary>
    public static readonly PixelType Rgb565Packed = new(
        "PixelType_Gvsp_RGB565_Packed",
        "RGB565 Packed",
        2
    );

    /// <summary>
    /// Fails in the same way as RGB565.
    /// </summary>
    public static readonly PixelType Bgr565Packed = new(
        "PixelType_Gvsp_BGR565_Packed",
        "BGR565 Packed",
        2
    );

    // Planar/Planar 系列格式 (RGB3 Planar)
    public static readonly PixelType Rgb8Planar = new(
        "PixelType_Gvsp_RGB8_Planar",
        "RGB8 Planar",
        3
    );

    /// <summary>
    /// Every Planar code is rejected by GetMatInfo before its size is looked at.
    /// </summary>
    public static readonly PixelType Rgb10Planar = new(
        "PixelType_Gvsp_RGB10_Planar",
        "RGB10 Planar",
        4
    );

    public static readonly PixelType Rgb12Planar = new(
        "PixelType_Gvsp_RGB12_Planar",
        "RGB12 Planar",
        6
    );

    public static readonly PixelType Rgb16Planar = new(
        "PixelType_Gvsp_RGB16_Planar",
        "RGB16 Planar",
        6
    );

    // ==================== YUV 系列格式 ====================
    public static readonly PixelType Yuv411Packed = new(
        "PixelType_Gvsp_YUV411_Packed",
        "YUV411 Packed",
        1
    );

    /// <summary>
    /// Codes containing 422 or 411 are rejected by GetMatInfo as needing conversion to BGR.
    /// </summary>
    public static readonly PixelType Yuv422Packed = new(
        "PixelType_Gvsp_YUV422_Packed",
        "YUV422 Packed",
        2
    );

    public static readonly PixelType Yuv422YuyvPacked = new(
        "PixelType_Gvsp_YUV422_YUYV_Packed",
        "YUV422 YUYV Packed",
        2
    );

    /// <summary>
    /// Matches no named branch, so the final size switch sees 3 bytes and throws.
    /// </summary>
    public static readonly PixelType Yuv444Packed = new(
        "PixelType_Gvsp_YUV444_Packed",
        "YUV444 Packed",
        3
    );

    /// <summary>
    /// Rejected by the YUV420 and NV12 check.
    /// </summary>
    public static readonly PixelType Yuv420SpNv12 = new(
        "PixelType_Gvsp_YUV420SP_NV12",
        "YUV420SP NV12",
        1
    );

    public static readonly PixelType Yuv420SpNv21 = new(
        "PixelType_Gvsp_YUV420SP_NV21",
        "YUV420SP NV21",
        1
    );

    // YUV YCBCR 系列
    public static readonly PixelType Ycbcr8Cbycr = new(
        "PixelType_Gvsp_YCBCR8_CBYCR",
        "YCBCR8 CBYCR",
        1
    );

    /// <summary>
    /// Rejected through the 422 in its code.
    /// </summary>
    public static readonly PixelType Ycbcr4228 = new(
        "PixelType_Gvsp_YCBCR422_8",
        "YCBCR422 8",
        2
    );

    public static readonly PixelType Ycbcr4228Cbycry = new(
        "PixelType_Gvsp_YCBCR422_8_CBYCRY",
        "YCBCR422 8 CBYCRY",
        2
    );

    public static readonly PixelType Ycbcr4118Cbyycryy = new(
        "PixelType_Gvsp_YCBCR411_8_CBYYCRYY",
        "YCBCR411 8 CBYYCRYY",
        1
    );

    /// <summary>
    /// Has no 422 or 411 and no RGB or BGR text, so the final switch maps its 1 byte to CV_8UC1.
    /// </summary>
    public static readonly PixelType Ycbcr6018Cbycr = new(
        "PixelType_Gvsp_YCBCR601_8_CBYCR",
        "YCBCR601 8 CBYCR",
        1
    );

    public static readonly PixelType Ycbcr6014228 = new(
        "PixelType_Gvsp_YCBCR601_422_8",
        "YCBCR601 422 8",
        2
    );

    public static readonly PixelType Ycbcr6014228Cbycry = new(
        "PixelType_Gvsp_YCBCR601_422_8_CBYCRY",
        "YCBCR601 422 8 CBYCRY",
        2
    );

    public static readonly PixelType Ycbcr6014118Cbyycryy = new(
        "PixelType_Gvsp_YCBCR601_411_8_CBYYCRYY",
        "YCBCR601 411 8 CBYYCRYY",
        1
    );

    /// <summary>
    /// Like the other 8-bit CBYCR codes, it ends at CV_8UC1 by size.
    /// </summary>
    public static readonly PixelType Ycbcr7098Cbycr = new(
        "PixelType_Gvsp_YCBCR709_8_CBYCR",
        "YCBCR709 8 CBYCR",
        1
    );

    public static readonly PixelType Ycbcr7094228 = new(
        "PixelType_Gvsp_YCBCR709_422_8",
        "YCBCR709 422 8",
        2
    );

    public static readonly PixelType Ycbcr7094228Cbycry = new(
        "PixelType_Gvsp_YCBCR709_422_8_CBYCRY",
        "YCBCR709 422 8 CBYCRY",
        2
    );

    /// <summary>
    /// Rejected through the 411 in its code.
    /// </summary>
    public static readonly PixelType Ycbcr7094118Cbyycryy = new(
        "PixelType_Gvsp_YCBCR709_411_8_CBYYCRYY",
        "YCBCR709 411 8 CBYYCRYY",
        1
    );

    // ==================== JPEG 格式 ====================
    public static readonly PixelType Jpeg = new(
        "PixelType_Gvsp_Jpeg",
        "JPEG",
        0
    );

    // ==================== 浮点格式 ====================
    public static readonly PixelType Float32 = new(
        "PixelType_Gvsp_Float32",
        "Float32",
        4
    );

    // ==================== 3D 坐标格式 ====================
    public static readonly PixelType Coord3DAbc32F = new(
        "PixelType_Gvsp_Coord3D_ABC32f",
        "Coord3D ABC32f",
        12
    );

    /// <summary>
    /// Caught by the Planar rule, so its 12 bytes never reach the Coord3D branch.
    /// </summary>
    public static readonly PixelType Coord3DAbc32FPlanar = new(
        "PixelType_Gvsp_Coord3D_ABC32f_Planar",
        "Coord3D ABC32f Planar",
        12
    );

    public static readonly PixelType Coord3DAc32F = new(
        "PixelType_Gvsp_Coord3D_AC32f",
        "Coord3D AC32f",
        8
    );

    /// <summary>
    /// Matched by the second, upper-case prefix test in the Coord3D branch; its 4 bytes give one
    /// CV_32FC1 channel.
    /// </summary>
    public static readonly PixelType Coord3DDepthPlusMask = new(
        "PixelType_Gvsp_COORD3D_DEPTH_PLUS_MASK",
        "Coord3D Depth Plus Mask",
        4
    );

    /// <summary>
    /// Integer 3D points: 12 bytes give 3 channels, and 32 without 32f selects CV_32SC3.
    /// </summary>
    public static readonly PixelType Coord3DAbc32 = new(
        "PixelType_Gvsp_Coord3D_ABC32",
        "Coord3D ABC32",
        12
    );

    public static readonly PixelType Coord3DAb32F = new(
        "PixelType_Gvsp_Coord3D_AB32f",
        "Coord3D AB32f",
        8
    );

    public static readonly PixelType Coord3DAb32 = new(
        "PixelType_Gvsp_Coord3D_AB32",
        "Coord3D AB32",
        8
    );

    /// <summary>
    /// Also 8 bytes, so it throws at the 2-channel step like AC32f.
    /// </summary>
    public static readonly PixelType Coord3DAc32F64 = new(
        "PixelType_Gvsp_Coord3D_AC32f_64",
        "Coord3D AC32f 64",
        8
    );

    public static readonly PixelType Coord3DAc32FPlanar = new(
        "PixelType_Gvsp_Coord3D_AC32f_Planar",
        "Coord3D AC32f Planar",
        8
    );

    public static readonly PixelType Coord3DAc32 = new(
        "PixelType_Gvsp_Coord3D_AC32",
        "Coord3D AC32",
        8
    );

    /// <summary>
    /// 4 bytes and a 32f code give CV_32FC1.
    /// </summary>
    public static readonly PixelType Coord3Da32F = new(
        "PixelType_Gvsp_Coord3D_A32f",
        "Coord3D A32f",
        4
    );

    /// <summary>
    /// Same size as A32f but gives CV_32SC1, since the code has 32 without 32f.
    /// </summary>
    public static readonly PixelType Coord3Da32 = new(
        "PixelType_Gvsp_Coord3D_A32",
        "Coord3D A32",
        4
    );

    public static readonly PixelType Coord3Dc32F = new(
        "PixelType_Gvsp_Coord3D_C32f",
        "Coord3D C32f",
        4
    );

    public static readonly PixelType Coord3Dc32 = new(
        "PixelType_Gvsp_Coord3D_C32",
        "Coord3D C32",
        4
    );

    /// <summary>
    /// 6 bytes is not a multiple of 4, so the Coord3D branch throws for it.
    /// </summary>
    public static readonly PixelType Coord3DAbc16 = new(
        "PixelType_Gvsp_Coord3D_ABC16",
        "Coord3D ABC16",
        6
    );

    /// <summary>
    /// Throws in the Coord3D branch because 2 bytes is not a multiple of 4.
    /// </summary>
    public static readonly PixelType Coord3Dc16 = new(
        "PixelType_Gvsp_Coord3D_C16",
        "Coord3D C16",
        2
    );

    // ==================== HB (大分辨率 / 高速模式) 格式 ====================
    public static readonly PixelType HbMono8 = new(
        "PixelType_Gvsp_HB_Mono8",
        "HB Mono8",
        1
    );

    /// <summary>
    /// HB_Mono codes take the Mono branch, so 2 bytes gives CV_16UC1.
    /// </summary>
    public static readonly PixelType HbMono10 = new(
        "PixelType_Gvsp_HB_Mono10",
        "HB Mono10",
        2
    );

    /// <summary>
    /// Rejected as packed 10-bit before the Mono branch.
    /// </summary>
    public static readonly PixelType HbMono10Packed = new(
        "PixelType_Gvsp_HB_Mono10_Packed",
        "HB Mono10 Packed",
        2
    );

    public static readonly PixelType HbMono12 = new(
        "PixelType_Gvsp_HB_Mono12",
        "HB Mono12",
        2
    );

    public static readonly PixelType HbMono12Packed = new(
        "PixelType_Gvsp_HB_Mono12_Packed",
        "HB Mono12 Packed",
        2
    );

    /// <summary>
    /// Maps to CV_16UC1 like HB_Mono10 and HB_Mono12.
    /// </summary>
    public static readonly PixelType HbMono16 = new(
        "PixelType_Gvsp_HB_Mono16",
        "HB Mono16",
        2
    );

    /// <summary>
    /// HB Bayer codes contain Bayer and follow the same path as the plain ones: 1 byte gives
    /// CV_8UC1.
    /// </summary>
    public static readonly PixelType HbBayerGr8 = new(
        "PixelType_Gvsp_HB_BayerGR8",
        "HB Bayer GR8",
        1
    );

    public static readonly PixelType HbBayerRg8 = new(
        "PixelType_Gvsp_HB_BayerRG8",
        "HB Bayer RG8",
        1
    );

    public static readonly PixelType HbBayerGb8 = new(
        "PixelType_Gvsp_HB_BayerGB8",
        "HB Bayer GB8",
        1
    );

    public static readonly PixelType HbBayerBg8 = new(
        "PixelType_Gvsp_HB_BayerBG8",
        "HB Bayer BG8",
        1
    );

    public static readonly PixelType HbBayerRbgg8 = new(
        "PixelType_Gvsp_HB_BayerRBGG8",
        "HB Bayer RBGG8",
        1
    );

    /// <summary>
    /// 2 bytes, so CV_16UC1 through the Bayer branch.
    /// </summary>
    public static readonly PixelType HbBayerGr10 = new(
        "PixelType_Gvsp_HB_BayerGR10",
        "HB Bayer GR10",
        2
    );

    public static readonly PixelType HbBayerRg10 = new(
        "PixelType_Gvsp_HB_BayerRG10",
        "HB Bayer RG10",
        2
    );

    public static readonly PixelType HbBayerGb10 = new(
        "PixelType_Gvsp_HB_BayerGB10",
        "HB Bayer GB10",
        2
    );

    public static readonly PixelType HbBayerBg10 = new(
        "PixelType_Gvsp_HB_BayerBG10",
        "HB Bayer BG10",
        2
    );

    public static readonly PixelType HbBayerGr12 = new(
        "PixelType_Gvsp_HB_BayerGR12",
        "HB Bayer GR12",
        2
    );

    public static readonly PixelType HbBayerRg12 = new(
        "PixelType_Gvsp_HB_BayerRG12",
        "HB Bayer RG12",
        2
    );

    public static readonly PixelType HbBayerGb12 = new(
        "PixelType_Gvsp_HB_BayerGB12",
        "HB Bayer GB12",
        2
    );

    public static readonly PixelType HbBayerBg12 = new(
        "PixelType_Gvsp_HB_BayerBG12",
        "HB Bayer BG12",
        2
    );

    /// <summary>
    /// Rejected as packed 10-bit, like the plain packed Bayer codes.
    /// </summary>
    public static readonly PixelType HbBayerGr10Packed = new(
        "PixelType_Gvsp_HB_BayerGR10_Packed",
        "HB Bayer GR10 Packed",
        2
    );

    public static readonly PixelType HbBayerRg10Packed = new(
        "PixelType_Gvsp_HB_BayerRG10_Packed",
        "HB Bayer RG10 Packed",
        2
    );

    public static readonly PixelType HbBayerGb10Packed = new(
        "PixelType_Gvsp_HB_BayerGB10_Packed",
        "HB Bayer GB10 Packed",
        2
    );

    public static readonly PixelType HbBayerBg10Packed = new(
        "PixelType_Gvsp_HB_BayerBG10_Packed",
        "HB Bayer BG10 Packed",
        2
    );

    /// <summary>
    /// Rejected as packed 12-bit.
    /// </summary>
    public static readonly PixelType HbBayerGr12Packed = new(
        "PixelType_Gvsp_HB_BayerGR12_Packed",
        "HB Bayer GR12 Packed",
        2
    );

    public static readonly PixelType HbBayerRg12Packed = new(
        "PixelType_Gvsp_HB_BayerRG12_Packed",
        "HB Bayer RG12 Packed",
        2
    );

    public static readonly PixelType HbBayerGb12Packed = new(
        "PixelType_Gvsp_HB_BayerGB12_Packed",
        "HB Bayer GB12 Packed",
        2
    );

    public static readonly PixelType HbBayerBg12Packed = new(
        "PixelType_Gvsp_HB_BayerBG12_Packed",
        "HB Bayer BG12 Packed",
        2
    );

    /// <summary>
    /// Rejected through the 422 in its code.
    /// </summary>
    public static readonly PixelType HbYuv422Packed = new(
        "PixelType_Gvsp_HB_YUV422_Packed",
        "HB YUV422 Packed",
        2
    );

    public static readonly PixelType HbYuv422YuyvPacked = new(
        "PixelType_Gvsp_HB_YUV422_YUYV_Packed",
        "HB YUV422 YUYV Packed",
        2
    );

    /// <summary>
    /// Reaches the 3-channel branch, where 3 bytes give CV_8UC3.
    /// </summary>
    public static readonly PixelType HbRgb8Packed = new(
        "PixelType_Gvsp_HB_RGB8_Packed",
        "HB RGB8 Packed",
        3
    );

    public static readonly PixelType HbBgr8Packed = new(
        "PixelType_Gvsp_HB_BGR8_Packed",
        "HB BGR8 Packed",
        3
    );

    /// <summary>
    /// Taken by the alpha branch: 4 / 4 = 1 byte per channel, so CV_8UC4.
    /// </summary>
    public static readonly PixelType HbRgba8Packed = new(
        "PixelType_Gvsp_HB_RGBA8_Packed",
        "HB RGBA8 Packed",
        4
    );

    public static readonly PixelType HbBgra8Packed = new(
        "PixelType_Gvsp_HB_BGRA8_Packed",
        "HB BGRA8 Packed",
        4
    );

    /// <summary>
    /// 6 / 3 = 2 bytes per channel gives CV_16UC3.
    /// </summary>
    public static readonly PixelType HbRgb16Packed = new(
        "PixelType_Gvsp_HB_RGB16_Packed",
        "HB RGB16 Packed",
        6
    );

    public static readonly PixelType HbBgr16Packed = new(
        "PixelType_Gvsp_HB_BGR16_Packed",
        "HB BGR16 Packed",
        6
    );

    public static readonly PixelType HbRgba16Packed = new(
        "PixelType_Gvsp_HB_RGBA16_Packed",
        "HB RGBA16 Packed",
        8
    );

    /// <summary>
    /// 8 / 4 = 2 bytes per channel gives CV_16UC4.
    /// </summary>
    public static readonly PixelType HbBgra16Packed = new(
        "PixelType_Gvsp_HB_BGRA16_Packed",
        "HB BGRA16 Packed",
        8
    );
}
