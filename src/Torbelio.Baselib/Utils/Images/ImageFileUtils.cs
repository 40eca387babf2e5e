/*
 * Writes camera frames to disk as BMP, PNG, JPEG or TIFF, with optional EXIF camera and lens data.
 * Every path ends in the byte-array SaveToFile. The Image<Rgb24> and Image<Bgra32> overloads first
 * flatten pixels into packed bytes, and the Bitmap overload takes the bytes, format and size from
 * ImageUtils.GetBitmapData. The byte overload then validates the length, builds an ImageSharp
 * image, chooses an encoder from the file extension, fills EXIF and writes the file. Failures
 * inside its try block surface as a false return, not an exception.
 */
using System;
using System.IO;
using Avalonia.Media.Imaging;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Optics;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.Formats.Tiff.Constants;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Images;

/// <summary>
/// 图片保存工具集
/// </summary>
public static class ImageFileUtils
{
    public static bool SaveToFile(byte[] imageBytes, PixelType pixelType,
        int width, int height, string filePath, CameraMetaData cameraParams = null)
    {
        try
        {
            // This is the same length rule ImageFactory uses; the throw is caught below, so a
            // wrong-sized buffer yields false.
            var length = width * height * pixelType.BytesPerPixel;
            if (imageBytes.Length != length)
                throw new ArgumentException($"图像长度({imageBytes.Length})必须匹配宽*高*每像素字节数({length})",
                    nameof(imageBytes));

            // Only Mono8, RGB8 packed and BGRA8 packed can be saved, and each arm produces one of
            // the three image types that the save switch at the end handles.
            using var bitmap = pixelType.Code switch
            {
                "PixelType_Gvsp_Mono8" => (Image)imageBytes.ToImage<L8>(pixelType, width, height),
                "PixelType_Gvsp_RGB8_Packed" => imageBytes.ToImage<Rgb24>(pixelType, width, height),
                "PixelType_Gvsp_BGRA8_Packed" => imageBytes.ToImage<Bgra32>(pixelType, width, height),
                _ => throw new NotSupportedException($"PixelType {pixelType.Code} 不支持")
            };
            if (bitmap == null)
                throw new Exception("图像为空");

            // 根据文件扩展名选择编码器
            var extension = Path.GetExtension(filePath).ToLowerInvariant();
            // The extension is matched exactly after lowercasing, so ".tif", an empty filePath or
            // any other suffix reaches the default arm and the method returns false. JPEG uses
            // quality 100 and PNG its best compression. For TIFF, any pixel size other than one
            // byte, including 4-byte BGRA, takes the Bit24 setting.
            IImageEncoder encoder = extension switch
            {
                ".bmp" => new BmpEncoder(),
                ".png" => new PngEncoder { CompressionLevel = PngCompressionLevel.BestCompression },
                ".jpg" or ".jpeg" => new JpegEncoder { Quality = 100 },
                ".tiff" => new SixLabors.ImageSharp.Formats.Tiff.TiffEncoder
                {
                    // 关键：按每像素字节数设置 8 位或 24 位，并选择无损的 Deflate 压缩 
                    BitsPerPixel = (pixelType.BytesPerPixel == 1)
                        ? SixLabors.ImageSharp.Formats.Tiff.TiffBitsPerPixel.Bit8
                        : SixLabors.ImageSharp.Formats.Tiff.TiffBitsPerPixel.Bit24,
                    Compression = SixLabors.ImageSharp.Formats.Tiff.Constants.TiffCompression.Deflate
                },
                _ => throw new ArgumentException("不支持的文件格式")
            };

            // 统一处理 EXIF 元数据
            var exifProfile = bitmap.Metadata.ExifProfile ?? new ExifProfile();

            // 开始写入合法且全面的相机与镜头 EXIF ！！！
            if (cameraParams != null)
            {
                // 曝光时间 (us) -> s
                if (cameraParams.ExposureTime > 0)
                {
                    // ImageSharp 严格要求 Numerator 与 Denominator 必须是 unsigned int 且符合分数形式
                    var exposure = new Rational((uint)cameraParams.ExposureTime, 1_000_000);
                    // ExposureTime is treated as microseconds, so 2500 is stored as 2500/1000000
                    // s, which is 1/400 s. The uint cast drops any fractional microseconds.
                    exifProfile.SetValue(ExifTag.ExposureTime, exposure);
                }

                // 焦距 (mm)
                if (cameraParams.FocalLength > 0)
                {
                    // Scaling by 10 keeps one decimal place: 35.5 mm is stored as 355/10, and any
                    // further decimals are truncated by the cast.
                    exifProfile.SetValue(ExifTag.FocalLength,
                        new Rational((uint)(cameraParams.FocalLength * 10), 10)); // 保留一位小数
                }

                // 光圈 FNumber (乘以 10)
                if (cameraParams.Aperture > 0)
                {
                    exifProfile.SetValue(ExifTag.FNumber, new Rational((uint)(cameraParams.Aperture * 10), 10)); // F值比如 8.0 -> 80/10
                }

                // 相机品牌
                if (!string.IsNullOrEmpty(cameraParams.CameraBrand))
                    exifProfile.SetValue(ExifTag.Make, cameraParams.CameraBrand);

                // 相机型号
                if (!string.IsNullOrEmpty(cameraParams.CameraModel))
                    exifProfile.SetValue(ExifTag.Model, cameraParams.CameraModel);

                // 镜头品牌
                if (!string.IsNullOrEmpty(cameraParams.LensBrand))
                    exifProfile.SetValue(ExifTag.LensMake, cameraParams.LensBrand);

                // 镜头型号
                if (!string.IsNullOrEmpty(cameraParams.LensModel))
                    exifProfile.SetValue(ExifTag.LensModel, cameraParams.LensModel);

                // 相机序列号
                if (!string.IsNullOrEmpty(cameraParams.CameraSn))
                    exifProfile.SetValue(ExifTag.SerialNumber, cameraParams.CameraSn);

                // 镜头序列号
                if (!string.IsNullOrEmpty(cameraParams.LensSn))
                    exifProfile.SetValue(ExifTag.LensSerialNumber, cameraParams.LensSn);
                // ISO is written only when it is positive, as a one-element ushort array.
                if (cameraParams.Iso > 0)
                {
                    exifProfile.SetValue(ExifTag.ISOSpeedRatings, new[] { (ushort)cameraParams.Iso });
                }

                // 闪光灯
                exifProfile.SetValue(ExifTag.Flash, (ushort)1); // 1代表打开

                // 物距作为扩展字段，通过 UserComment 保存
                exifProfile.SetValue(ExifTag.UserComment,
                    $"SubjectDistance={cameraParams.ObjectDistance}mm");
                // Local time is written in the EXIF "yyyy:MM:dd HH:mm:ss" form. Like the Flash and
                // UserComment tags, it is set whenever cameraParams is given, whatever the field
                // values are.
                exifProfile.SetValue(ExifTag.DateTime, DateTime.Now.ToString("yyyy:MM:dd HH:mm:ss"));
                // The profile is attached only inside this branch. Without cameraParams the image
                // keeps whatever metadata it already had, and a newly created profile is
                // discarded.
                bitmap.Metadata.ExifProfile = exifProfile;
            }

            // File.Create creates the target or truncates an existing file before encoding starts.
            using var fileStream = File.Create(filePath);
            // Save is called on the concrete generic type recovered by pattern matching. Any other
            // image type throws, which the catch turns into false.
            switch (bitmap)
            {
                case Image<L8> l8:
                    l8.Save(fileStream, encoder);
                    break;
                case Image<Rgb24> rgb24:
                    rgb24.Save(fileStream, encoder);
                    break;
                case Image<Bgra32> bgra32:
                    bgra32.Save(fileStream, encoder);
                    break;
                default:
                    throw new Exception("不支持的 Image 类型");
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool SaveToFile(Image<Rgb24> image, string filePath = "", CameraMetaData cameraParams = null)
    {
        try
        {
            var width = image.Width;
            var height = image.Height;
            var pixelType = PixelType.Rgb8Packed;

            // Pixels are packed row by row as R, G, B; pixel (2,1) of a 4-wide image starts at
            // (1*4+2)*3 = 18. The array is saved through the byte overload as Rgb8Packed, so its
            // length check always passes.
            var imageBytes = new byte[width * height * 3];

            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var pixel = image[x, y];
                    var index = (y * width + x) * 3;
                    imageBytes[index] = pixel.R;
                    imageBytes[index + 1] = pixel.G;
                    imageBytes[index + 2] = pixel.B;
                }
            }

            return SaveToFile(imageBytes, pixelType, width, height, filePath, cameraParams);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool SaveToFile(Image<Bgra32> image, string filePath = "", CameraMetaData cameraParams = null)
    {
        try
        {
            var width = image.Width;
            var height = image.Height;
            var pixelType = PixelType.Bgra8Packed;

            var imageBytes = new byte[width * height * 4];

            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var pixel = image[x, y];
                    var index = (y * width + x) * 4;
                    // Bytes are written in B, G, R, A order to match Bgra8Packed; pixel (2,1) of a
                    // 4-wide image starts at (1*4+2)*4 = 24.
                    imageBytes[index] = pixel.B;
                    imageBytes[index + 1] = pixel.G;
                    imageBytes[index + 2] = pixel.R;
                    imageBytes[index + 3] = pixel.A;
                }
            }

            return SaveToFile(imageBytes, pixelType, width, height, filePath, cameraParams);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool SaveToFile(Bitmap image, string filePath = "", CameraMetaData cameraParams = null)
    {
        // 获取位图数据
        var bytes = ImageUtils.GetBitmapData(image, out var pixelType, out var width, out var height);
        // This overload has no try block, so exceptions from GetBitmapData reach the caller; only
        // failures inside the byte overload become false.
        return SaveToFile(bytes, pixelType, width, height, filePath, cameraParams);
    }
}
