/*
 * Turns raw camera frame bytes into ImageSharp images. It first checks that the buffer length
 * equals width × height × bytes per pixel, then picks an ImageSharp pixel struct from the
 * PixelType code string. The same format list appears in Create, GetImageSharpPixelType and
 * GetSupportedPixelMappings, so a format added to one must be added to each to stay consistent.
 * IsPixelTypeSupported consults only the dictionary.
 */
using System;
using System.Collections.Generic;
using Torbelio.Baselib.Enums.Optics;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Images;

// 图像工厂类 - 根据像素格式创建正确的 Image 对象
public static class ImageFactory
{
    public static Image Create(byte[] imageBytes, PixelType pixelType, int width, int height)
    {
        // The length check runs before any loading, so a mismatched buffer fails with an
        // ArgumentException naming both sizes; for example, a 640×480 RGB8 packed frame needs
        // 921600 bytes.
        var expectedDataLength = GetExpectedDataLength(width, height, pixelType);
        if (imageBytes.Length != expectedDataLength)
            throw new ArgumentException($"图像数据长度不匹配。期望: {expectedDataLength}, 实际: {imageBytes.Length}. " +
                                        $"像素格式: {pixelType.Desc}, 尺寸: {width}x{height}");

        // Dispatch is on the Code string, not on the PixelType instance, and any code not listed
        // throws NotSupportedException. Bayer formats load as L8, one byte per sample, with no
        // colour reconstruction.
        return pixelType.Code switch
        {
            "PixelType_Gvsp_Mono8" => Image.LoadPixelData<L8>(imageBytes, width, height),
            "PixelType_Gvsp_Mono16" => Image.LoadPixelData<L16>(imageBytes, width, height),
            "PixelType_Gvsp_RGB8_Packed" => Image.LoadPixelData<Rgb24>(imageBytes, width, height),
            "PixelType_Gvsp_RGBA8_Packed" => Image.LoadPixelData<Rgba32>(imageBytes, width, height),
            "PixelType_Gvsp_BGR8_Packed" => Image.LoadPixelData<Bgr24>(imageBytes, width, height),
            "PixelType_Gvsp_BGRA8_Packed" => Image.LoadPixelData<Bgra32>(imageBytes, width, height),
            "PixelType_Gvsp_BayerGR8" => Image.LoadPixelData<L8>(imageBytes, width, height), // 灰度显示
            "PixelType_Gvsp_BayerRG8" => Image.LoadPixelData<L8>(imageBytes, width, height),
            "PixelType_Gvsp_BayerGB8" => Image.LoadPixelData<L8>(imageBytes, width, height),
            "PixelType_Gvsp_BayerBG8" => Image.LoadPixelData<L8>(imageBytes, width, height),
            _ => throw new NotSupportedException($"不支持的像素格式: {pixelType.Desc} (Code: {pixelType.Code})")
        };
    }

    // 泛型版本 - 需要预先知道像素类型
    public static Image<TPixel> Create<TPixel>(byte[] imageBytes, PixelType pixelType, int width, int height)
        where TPixel : unmanaged, IPixel<TPixel>
    {
        // Nothing here ties TPixel to pixelType. The length check uses only
        // pixelType.BytesPerPixel, so the caller must choose a TPixel that matches that format's
        // layout.
        var expectedDataLength = GetExpectedDataLength(width, height, pixelType);
        if (imageBytes.Length != expectedDataLength)
            throw new ArgumentException($"图像数据长度不匹配。期望: {expectedDataLength}, 实际: {imageBytes.Length}. " +
                                        $"像素格式: {pixelType.Desc}, 尺寸: {width}x{height}");

        return Image.LoadPixelData<TPixel>(imageBytes, width, height);
    }

    private static int GetExpectedDataLength(int width, int height, PixelType pixelType)
    {
        // 每像素字节数 * 宽 * 高
        return width * height * pixelType.BytesPerPixel;
    }

    // 获取 ImageSharp 对应的像素类型
    public static Type GetImageSharpPixelType(PixelType pixelType)
    {
        // Returns the same pixel struct that the non-generic Create uses for each code, which lets
        // a caller choose the type argument for the generic Create.
        return pixelType.Code switch
        {
            "PixelType_Gvsp_Mono8" => typeof(L8),
            "PixelType_Gvsp_Mono16" => typeof(L16),
            "PixelType_Gvsp_RGB8_Packed" => typeof(Rgb24),
            "PixelType_Gvsp_RGBA8_Packed" => typeof(Rgba32),
            "PixelType_Gvsp_BGR8_Packed" => typeof(Bgr24),
            "PixelType_Gvsp_BGRA8_Packed" => typeof(Bgra32),
            "PixelType_Gvsp_BayerGR8" => typeof(L8),
            "PixelType_Gvsp_BayerRG8" => typeof(L8),
            "PixelType_Gvsp_BayerGB8" => typeof(L8),
            "PixelType_Gvsp_BayerBG8" => typeof(L8),
            _ => throw new NotSupportedException($"不支持的像素格式: {pixelType.Desc}")
        };
    }

    // 支持的像素格式映射表
    public static Dictionary<PixelType, Type> GetSupportedPixelMappings()
    {
        // A new dictionary is built on every call, so a caller may modify the result without
        // affecting later calls.
        return new Dictionary<PixelType, Type>
        {
            { PixelType.Mono8, typeof(L8) },
            { PixelType.Mono16, typeof(L16) },
            { PixelType.Rgb8Packed, typeof(Rgb24) },
            { PixelType.Rgba8Packed, typeof(Rgba32) },
            { PixelType.Bgr8Packed, typeof(Bgr24) },
            { PixelType.Bgra8Packed, typeof(Bgra32) },
            { PixelType.BayerGr8, typeof(L8) },
            { PixelType.BayerRg8, typeof(L8) },
            { PixelType.BayerGb8, typeof(L8) },
            { PixelType.BayerBg8, typeof(L8) }
        };
    }

    // 检查是否支持某种像素格式
    public static bool IsPixelTypeSupported(PixelType pixelType)
    {
        // Membership is decided by the dictionary keys, so it depends on how PixelType compares
        // for equality rather than on the Code strings that Create switches on.
        var supportedFormats = GetSupportedPixelMappings();
        return supportedFormats.ContainsKey(pixelType);
    }
}
