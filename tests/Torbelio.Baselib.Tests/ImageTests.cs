/*
 * Checks the image helpers on tiny fixed buffers, mostly the 3×2 Rgb sample, by reading exact
 * pixels after each conversion. The conversions run between raw camera bytes, ImageSharp images,
 * OpenCV Mat and UMat, and Avalonia bitmaps. Other tests cover byte-level layout changes, encoding
 * files with camera metadata, cropping and enhancement, letterbox geometry and honeycomb pitch.
 * Tests that touch Avalonia bitmaps are marked AvaloniaFact so they run on the headless Avalonia
 * platform.
 */
using Avalonia;
using Avalonia.Headless.XUnit;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.PixelFormats;
using Torbelio.Baselib.Converter;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Model.Optics;
using Torbelio.Baselib.Utils.Images;
using Torbelio.Baselib.Utils.Inspection;
using AvaloniaPixelFormat = Avalonia.Platform.PixelFormat;
using Point = SixLabors.ImageSharp.Point;
using Rectangle = SixLabors.ImageSharp.Rectangle;
using Size = SixLabors.ImageSharp.Size;

namespace Torbelio.Baselib.Tests;

public class ImageTests
{
    // A 3×2 RGB image: red, green, blue / white, black, gray.
    private static readonly byte[] Rgb = [255, 0, 0, 0, 255, 0, 0, 0, 255, 255, 255, 255, 0, 0, 0, 128, 128, 128];

    [Fact]
    public void Camera_bytes_become_images_and_mats()
    {
        // ImageSharp indexers are [x, y], so rgb[2, 0] is the third pixel of the top row, the blue
        // one.
        using var rgb = Rgb.ToImage<Rgb24>(PixelType.Rgb8Packed, 3, 2);
        Assert.Equal(new Rgb24(0, 0, 255), rgb[2, 0]);
        // Each row is 2 bytes here, so [0, 1] is x 0 of the second row: byte index 2, value 30.
        using var gray = new byte[] { 10, 20, 30, 40 }.ToImage<L8>(PixelType.Mono8, 2, 2);
        Assert.Equal(30, gray[0, 1].PackedValue);
        // The Bgra bytes are read as B 1, G 2, R 3, and the alpha is dropped for Rgb24; a
        // Bgr8Packed source with an Rgb24 target is refused on the next line.
        using var fromBgra = new byte[] { 1, 2, 3, 255 }.ToImage<Rgb24>(PixelType.Bgra8Packed, 1, 1);
        Assert.Equal(new Rgb24(3, 2, 1), fromBgra[0, 0]);
        Assert.Throws<NotSupportedException>(() => Rgb.ToImage<Rgb24>(PixelType.Bgr8Packed, 3, 2));

        // The untyped factory picks the ImageSharp pixel type from the PixelType. Bgr24's
        // constructor takes (r, g, b), so the first raw byte 255 lands in blue.
        using var bgr = (Image<Bgr24>)ImageFactory.Create(Rgb, PixelType.Bgr8Packed, 3, 2);
        Assert.Equal(new Bgr24(0, 0, 255), bgr[0, 0]);
        var mono16Bytes = new byte[] { 0x34, 0x12, 0xFF, 0xFF };
        // Mono16 is little-endian: bytes 0x34, 0x12 become 0x1234.
        Assert.Equal(0x1234, ((Image<L16>)ImageFactory.Create(mono16Bytes, PixelType.Mono16, 2, 1))[0, 0].PackedValue);
        Assert.IsType<Image<Rgba32>>(ImageFactory.Create(new byte[4], PixelType.Rgba8Packed, 1, 1));
        // A Bayer frame comes back as a one-channel L8 image of the raw bytes.
        Assert.IsType<Image<L8>>(ImageFactory.Create(new byte[1], PixelType.BayerRg8, 1, 1));
        Assert.Equal(new Rgb24(255, 0, 0), ImageFactory.Create<Rgb24>(Rgb, PixelType.Rgb8Packed, 3, 2)[0, 0]);
        // A 3×2 Mono8 frame holds 6 bytes but Rgb holds 18, and that pairing throws
        // ArgumentException; Mono10 on the next line is refused as unsupported.
        Assert.Throws<ArgumentException>(() => ImageFactory.Create(Rgb, PixelType.Mono8, 3, 2));
        Assert.Throws<NotSupportedException>(() => ImageFactory.Create(new byte[2], PixelType.Mono10, 1, 1));
        Assert.True(ImageFactory.IsPixelTypeSupported(PixelType.Mono16));
        Assert.Equal(typeof(Bgr24), ImageFactory.GetImageSharpPixelType(PixelType.Bgr8Packed));

        // Mat.At takes (row, column), the reverse of the ImageSharp indexer; (0, 2) is the blue
        // pixel, stored B first.
        using var mat = Rgb.ToMat(PixelType.Rgb8Packed, 3, 2);
        Assert.Equal(new Vec3b(255, 0, 0), mat.At<Vec3b>(0, 2)); // OpenCV keeps BGR
        using var mat16 = mono16Bytes.ToMat(PixelType.Mono16, 2, 1);
        // The second 16-bit sample, bytes 0xFF 0xFF, is column 1 of a CV_16UC1 Mat.
        Assert.Equal((MatType.CV_16UC1, (ushort)0xFFFF), (mat16.Type(), mat16.At<ushort>(0, 1)));
        // Two bytes cannot fill a 2×1 Mono16 frame, which needs 4.
        Assert.Throws<ArgumentException>(() => new byte[2].ToMat(PixelType.Mono16, 2, 1));
        using var umat = Rgb.ToUMat(PixelType.Rgb8Packed, 3, 2);
        // The UMat is read back through a Mat with READ access; it is declared after umat, so it
        // is disposed first.
        using var back = umat.GetMat(AccessFlag.READ);
        Assert.Equal(new Vec3b(128, 128, 128), back.At<Vec3b>(1, 2));
    }

    [AvaloniaFact]
    public void Raw_bytes_become_screen_bitmaps()
    {
        // Red and green RGB pixels become B, G, R, A groups with alpha 255.
        Assert.Equal(new byte[] { 0, 0, 255, 255, 0, 255, 0, 255 }, PixelConverters.ToBgra8888(Rgb[..6], 2, 1, PixelType.Rgb8Packed));
        // An existing alpha byte is carried over (4) rather than set to 255.
        Assert.Equal(new byte[] { 3, 2, 1, 4 }, PixelConverters.ToBgra8888([1, 2, 3, 4], 1, 1, PixelType.Rgba8Packed));
        // Mono16 keeps only the high byte 0x12, repeated into B, G and R.
        Assert.Equal(new byte[] { 0x12, 0x12, 0x12, 255 }, PixelConverters.ToBgra8888([0x34, 0x12], 1, 1, PixelType.Mono16));
        // Mono1P reads bits from the most significant end: bit 1 gives white at x 0 and bit 0
        // gives black at x 1.
        Assert.Equal(new byte[] { 255, 255, 255, 255, 0, 0, 0, 255 }, PixelConverters.ToBgra8888([0b1000_0000], 2, 1, PixelType.Mono1P));
        Assert.Throws<NotSupportedException>(() => PixelConverters.ToBgra8888([1], 1, 1, PixelType.BayerRg8));

        using var bitmap = Rgb.ToWriteableBitmap(3, 2, PixelType.Rgb8Packed);
        Assert.Equal(new PixelSize(3, 2), bitmap.PixelSize);
        // The BGRA copy of the 3×2 bitmap puts the blue pixel at bytes 8 to 11.
        var bgra = bitmap.ToBgra8888();
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, bgra[8..12]);

        unsafe
        {
            // fixed pins Rgb so its address can be passed as nint; the pointer is only valid
            // inside this block.
            fixed (byte* p = Rgb)
            {
                // Each helper reads the same first bytes 255, 0, 0: as RGB they are red (BGRA 0,
                // 0, 255, 255), as BGR they are blue with the bytes kept in order, and as gray the
                // first byte fills B, G and R.
                Assert.Equal(new byte[] { 0, 0, 255, 255 }, ((nint)p).Rgb8ToBgra(1, 1));
                Assert.Equal(new byte[] { 255, 0, 0, 255 }, ((nint)p).Bgr8ToBgra(1, 1));
                Assert.Equal(new byte[] { 255, 255, 255, 255 }, ((nint)p).GrayToBgra(1, 1));
            }
        }
    }

    [AvaloniaFact]
    public void Images_convert_between_kinds()
    {
        using var mat = Rgb.ToMat(PixelType.Rgb8Packed, 3, 2);
        // Converting the Mat to Rgb24 undoes the BGR order, so [1, 0] is green again.
        using var image = mat.ToImageRgb24();
        Assert.Equal(new Rgb24(0, 255, 0), image[1, 0]);
        using var umat = mat.GetUMat(AccessFlag.READ, UMatUsageFlags.HostMemory);
        Assert.Equal(new Rgb24(128, 128, 128), UMatConvert.ToImageRgb24(umat)[2, 1]);
        using var grayMat = new byte[] { 7, 9 }.ToMat(PixelType.Mono8, 2, 1);
        // A one-channel Mat is widened to Rgb24 by repeating its gray value.
        Assert.Equal(new Rgb24(9, 9, 9), MatConvert.ToImageRgb24(grayMat)[1, 0]);

        // Both byte exporters return the packed RGB rows unchanged, equal to the input Rgb.
        Assert.Equal(Rgb, image.ToBytes());
        Assert.Equal(Rgb, ImageSharpConverter.ToBytes(image));
        using var toMat = image.ToMat();
        Assert.Equal(new Vec3b(255, 0, 0), toMat.At<Vec3b>(0, 2));
        using var mono = image.ToMono8();
        // Red alone gives 255 × 0.299 = 76.245, stored as 76.
        Assert.Equal((byte)(255 * 0.299), mono[0, 0].PackedValue);
        using var pngMat = ImageSharpOpenCvConverter.ToMat(image);
        // This converter's Mat is BGR as well: the red pixel at (0, 0) reads B 0, G 0, R 255.
        Assert.Equal(new Vec3b(0, 0, 255), pngMat.At<Vec3b>(0, 0));
        using var roundTrip = pngMat.ToImageSharp<Rgb24>();
        Assert.Equal(new Rgb24(255, 255, 255), roundTrip[0, 1]);

        // The bitmap has four channels; its Mat holds Vec4b pixels in B, G, R, A order.
        using var bitmap = mat.ToBitmap();
        using var bitmapMat = bitmap.ToMat();
        Assert.Equal(new Vec4b(0, 0, 255, 255), bitmapMat.At<Vec4b>(0, 0));
        // The gray values for red, green, blue, white, black and gray are 76, 150, 29, 255, 0 and
        // 128.
        Assert.Equal(new byte[] { 76, 150, 29, 255, 0, 128 }, bitmap.ToMono8());
        // GetBitmapData reports the bitmap's layout, Bgra8Packed, and its size through out
        // parameters; bytes 4 to 7 are the green pixel.
        var data = ImageUtils.GetBitmapData(bitmap, out var pixelType, out var width, out var height);
        Assert.Equal((PixelType.Bgra8Packed, 3, 2), (pixelType, width, height));
        Assert.Equal(new byte[] { 0, 255, 0, 255 }, data[4..8]);
        // Writing 9 into the bitmap after bitmapMat was made leaves bitmapMat unchanged, so the
        // Mat holds its own copy of the pixels.
        using (var frame = ((WriteableBitmap)bitmap).Lock()) System.Runtime.InteropServices.Marshal.WriteByte(frame.Address, 9);
        Assert.Equal(new Vec4b(0, 0, 255, 255), bitmapMat.At<Vec4b>(0, 0));

        Assert.Equal(Avalonia.Platform.PixelFormats.Rgb24, PixelType.Rgb8Packed.ToPixelFormat());
        // Assert.Same needs reference identity, so PixelType values are shared instances; a null
        // Avalonia format maps to Mono8.
        Assert.Same(PixelType.Bgra8Packed, ((AvaloniaPixelFormat?)Avalonia.Platform.PixelFormats.Bgra8888).ToPixelType());
        Assert.Same(PixelType.Mono8, ((AvaloniaPixelFormat?)null).ToPixelType());
        Assert.IsType<L16>(PixelType.Mono16.ToIPixel());
        Assert.Throws<NotSupportedException>(() => PixelType.Mono10.ToPixelFormat());
        // GetMatInfo returns (channel count, MatType): Mono12 takes one 16-bit channel, and
        // Mono10Packed is refused.
        Assert.Equal((3, MatType.CV_8UC3), PixelType.Bgr8Packed.GetMatInfo());
        Assert.Equal((1, MatType.CV_16UC1), PixelType.Mono12.GetMatInfo());
        Assert.Throws<NotSupportedException>(() => PixelType.Mono10Packed.GetMatInfo());
        Assert.Equal(2, PixelType.Mono16.BytesPerPixel);
    }

    [Fact]
    public void Byte_arrays_change_pixel_layout()
    {
        // Pure red gives gray 76 and pure blue 29, the same weights ToMono8 used.
        Assert.Equal(new byte[] { 9, 9, 9, 255 }, ImageBytesPixelFormatConverter.GrayToBgra([9]));
        Assert.Equal(new byte[] { 76 }, ImageBytesPixelFormatConverter.BgraToGray([0, 0, 255, 255]));
        Assert.Equal(new byte[] { 4, 4, 4 }, ImageBytesPixelFormatConverter.GrayToRgb([4]));
        Assert.Equal(new byte[] { 29 }, ImageBytesPixelFormatConverter.RgbToGray([0, 0, 255]));
        // A 2-byte input, not a whole RGB pixel, throws ArgumentException.
        Assert.Throws<ArgumentException>(() => ImageBytesPixelFormatConverter.RgbToGray([1, 2]));
        Assert.Equal(new byte[] { 3, 2, 1 }, ImageBytesPixelFormatConverter.RgbToBgr([1, 2, 3]));
        Assert.Equal(new byte[] { 3, 2, 1 }, ImageBytesPixelFormatConverter.BgrToRgb([1, 2, 3]));
        Assert.Equal(new byte[] { 3, 2, 1, 255 }, ImageBytesPixelFormatConverter.RgbToBgra([1, 2, 3]));
        Assert.Equal(new byte[] { 1, 2, 3, 255 }, ImageBytesPixelFormatConverter.BgrToBgra([1, 2, 3]));

        byte[] gray = [1, 2, 3, 4, 5, 6]; // 3 wide, 2 high
        // Shrinking 3×2 to 2×1 samples row 0 at x 0 and x 1, giving 1 and 2 with no averaging.
        Assert.Equal(new byte[] { 1, 2 }, ImageBytesPixelFormatConverter.ResizeGray(gray, 3, 2, 2, 1));
        // The result is 2 wide and 3 high; each output row reads one source column from bottom to
        // top, so the first row is 4, 1.
        Assert.Equal(new byte[] { 4, 1, 5, 2, 6, 3 }, ImageBytesPixelFormatConverter.Rotate90Gray(gray, 3, 2));
        // MirrorGray reverses the bytes within each 3-byte row and keeps the row order.
        Assert.Equal(new byte[] { 3, 2, 1, 6, 5, 4 }, ImageBytesPixelFormatConverter.MirrorGray(gray, 3));
    }

    [AvaloniaFact]
    public void Images_are_encoded_and_saved_with_camera_metadata()
    {
        using (var bmp = Image.Load<Rgb24>(ImageUtils.ToBmp(Rgb, 3, 2, PixelType.Rgb8Packed)))
            Assert.Equal(new Rgb24(0, 0, 255), bmp[2, 0]);
        using (var png = Image.Load<L8>(ImageUtils.ToPng([0, 50, 100, 200], 2, 2)))
            Assert.Equal(200, png[1, 1].PackedValue);
        // A Mono16 PNG keeps all 16 bits, so 0x1234 survives the round trip.
        using (var png16 = Image.Load<L16>(ImageUtils.ToPng([0x34, 0x12], 1, 1, PixelType.Mono16)))
            Assert.Equal(0x1234, png16[0, 0].PackedValue);
        // JPEG is lossy even at quality 100, so a flat 90 is only checked to within 2.
        using (var jpeg = Image.Load<L8>(ImageUtils.ToJpeg(Enumerable.Repeat((byte)90, 64).ToArray(), 8, 8, quality: 100)))
            Assert.InRange(jpeg[3, 3].PackedValue, 88, 92);
        // Without a pixel type, the 18-byte RGB buffer is rejected for a 3×2 image.
        Assert.Throws<ArgumentException>(() => ImageUtils.ToBmp(Rgb, 3, 2));
        Assert.Equal(PixelType.Mono16, ImageUtils.GetSupportedPixelTypes().Keys.ElementAt(1));

        // Every file this test writes goes into a fresh temporary directory, which is deleted at
        // the end only if all asserts pass.
        var dir = Directory.CreateTempSubdirectory("save-").FullName;
        var bmpPath = Path.Combine(dir, "a.bmp");
        Rgb.SaveAsBmp(PixelType.Rgb8Packed, 3, 2, bmpPath);
        using (var saved = Image.Load<Rgb24>(bmpPath))
            Assert.Equal(new Rgb24(0, 255, 0), saved[1, 0]);
        Assert.Throws<NotSupportedException>(() => Rgb.SaveAsBmp(PixelType.Bgr8Packed, 3, 2, bmpPath));

        // ExposureTime 5000 is written to EXIF as the rational 5000/1 000 000 seconds.
        var meta = new CameraMetaData { ExposureTime = 5000, CameraBrand = "Acme", CameraSn = "SN7", FocalLength = 35.5 };
        foreach (var ext in new[] { "bmp", "png", "jpg", "jpeg", "tiff" })
        {
            var path = Path.Combine(dir, $"m.{ext}");
            Assert.True(ImageFileUtils.SaveToFile(Rgb, PixelType.Rgb8Packed, 3, 2, path, meta), ext);
            using var loaded = Image.Load<Rgb24>(path);
            Assert.Equal((3, 2), (loaded.Width, loaded.Height));
        }
        // The PNG carries the camera metadata as EXIF: serial number and exposure time can be read
        // back.
        using (var png = Image.Load(Path.Combine(dir, "m.png")))
        {
            Assert.Equal("SN7", png.Metadata.ExifProfile!.GetValue(ExifTag.SerialNumber)!.Value);
            Assert.Equal(new Rational(5000, 1_000_000), png.Metadata.ExifProfile!.GetValue(ExifTag.ExposureTime)!.Value);
        }
        // SaveToFile reports failure with false instead of throwing: ".tif" fails though ".tiff"
        // saves, and Mono8 with 18 bytes for 3×2 fails too.
        Assert.False(ImageFileUtils.SaveToFile(Rgb, PixelType.Rgb8Packed, 3, 2, Path.Combine(dir, "m.tif")));
        Assert.False(ImageFileUtils.SaveToFile(Rgb, PixelType.Mono8, 3, 2, Path.Combine(dir, "m.png")));

        using var rgbImage = Rgb.ToImage<Rgb24>(PixelType.Rgb8Packed, 3, 2);
        Assert.True(ImageFileUtils.SaveToFile(rgbImage, Path.Combine(dir, "i.png")));
        // A Bgra32 image saves as well, and after reloading its first pixel is still red.
        using var bgraImage = rgbImage.CloneAs<Bgra32>();
        Assert.True(ImageFileUtils.SaveToFile(bgraImage, Path.Combine(dir, "j.png")));
        using (var j = Image.Load<Rgb24>(Path.Combine(dir, "j.png")))
            Assert.Equal(new Rgb24(255, 0, 0), j[0, 0]);

        // Gray8 and Rgb24 bitmaps whose rows are not a multiple of 4 bytes.
        foreach (var (format, bytes) in new[] { (PixelFormats.Gray8, new byte[] { 1, 2, 3, 4, 5, 6 }), (PixelFormats.Rgb24, Rgb) })
        {
            // Rows are copied at fb.RowBytes steps, which skips any padding after the 3 or 9 data
            // bytes of a row; the saved pixel [2, 1] checks that the saver steps over it too.
            using var bitmap = new WriteableBitmap(new PixelSize(3, 2), new Vector(96, 96), format, AlphaFormat.Opaque);
            using (var fb = bitmap.Lock())
                for (var row = 0; row < 2; row++)
                    System.Runtime.InteropServices.Marshal.Copy(bytes, row * bytes.Length / 2, fb.Address + row * fb.RowBytes, bytes.Length / 2);
            var path = Path.Combine(dir, $"bitmap-{format}.png");
            Assert.True(ImageFileUtils.SaveToFile(bitmap, path), format.ToString());
            using var saved = Image.Load<Rgb24>(path);
            // The last pixel of the second row is byte 6 for Gray8 and the gray 128 pixel for
            // Rgb24.
            Assert.Equal(format == PixelFormats.Gray8 ? new Rgb24(6, 6, 6) : new Rgb24(128, 128, 128), saved[2, 1]);
        }
        Directory.Delete(dir, true);
    }

    [Fact]
    public void Images_are_cut_and_enhanced()
    {
        using var wide = Rgb.ToImage<Rgb24>(PixelType.Rgb8Packed, 3, 2);
        // FillToSquare grows 3×2 to 3×3: the image stays at the top and the added row is black.
        using var square = ImageCutUtils.FillToSquare(wide);
        Assert.Equal((3, 3), (square.Width, square.Height));
        Assert.Equal(new Rgb24(255, 0, 0), square[0, 0]);
        Assert.Equal(new Rgb24(0, 0, 0), square[0, 2]);

        byte[] gray = [.. Enumerable.Range(0, 25).Select(i => (byte)i)]; // 5×5, value = index
        // In the 5×5 ramp each byte is y × 5 + x, so the 2×2 crop at (1, 1) is 6, 7, 11, 12.
        Assert.Equal(new byte[] { 6, 7, 11, 12 }, ImageCutUtils.Crop(gray, PixelType.Mono8, 5, 5, new Rectangle(1, 1, 2, 2)));
        // With center (2, 2) and 3, the result is the 3×3 block from (1, 1) to (3, 3), and none of
        // its nine bytes is cleared.
        Assert.Equal(new byte[] { 6, 7, 8, 11, 12, 13, 16, 17, 18 }, ImageCutUtils.CropCircle(gray, PixelType.Mono8, 5, 5, new Point(2, 2), 3));
        // RGB crops copy 3 bytes per pixel: the one-wide column at x 2 holds the blue and gray
        // pixels.
        Assert.Equal(new byte[] { 0, 0, 255, 128, 128, 128 }, ImageCutUtils.Crop(Rgb, PixelType.Rgb8Packed, 3, 2, new Rectangle(2, 0, 1, 2)));
        // The rectangle reaches x 6 and y 6, outside the 5×5 image, so Crop throws instead of
        // clipping.
        Assert.Throws<ArgumentException>(() => ImageCutUtils.Crop(gray, PixelType.Mono8, 5, 5, new Rectangle(4, 4, 2, 2)));

        // Brightness adds the offset and clamps: 5 − 10 → 0, 70 − 10 → 60 and 250 + 10 → 255.
        Assert.Equal(new byte[] { 0, 60, 255 }, ImageEnhancer.AdjustBrightness([5, 70, 250], -10).Take(2).Append(ImageEnhancer.AdjustBrightness([250], 10)[0]));
        // Contrast scales the distance from 128: 108 → 128 − 20 × 2 = 88, 128 stays, and 250 → 372
        // is clamped to 255.
        Assert.Equal(new byte[] { 88, 128, 255 }, ImageEnhancer.AdjustContrast([108, 128, 250], 2f));
        // Cumulative counts for 10, 20 and 30 are 1, 2 and 4 of 4 pixels, and (c − 1) / 3 × 255
        // gives 0, 85 and 255.
        Assert.Equal(new byte[] { 0, 85, 255, 255 }, ImageEnhancer.HistogramEqualization([10, 20, 30, 30]));
        // A single spike of 90 is spread out, which lowers the center, while the corner byte stays
        // 0.
        var blurred = ImageEnhancer.GaussianBlur([0, 0, 0, 0, 90, 0, 0, 0, 0], 3, 3);
        Assert.InRange(blurred[4], 10, 89);
        Assert.Equal(0, blurred[0]);

        // The little-endian int 1 and short 2 fill the 6-byte packed Header exactly.
        var header = (Header)ImageHelper.ByteToStruct([1, 0, 0, 0, 2, 0], typeof(Header));
        Assert.Equal((1, (short)2), (header.Width, header.Depth));
        // One byte is too short for a long, and ByteToStruct returns null rather than throwing.
        Assert.Null(ImageHelper.ByteToStruct([1], typeof(long)));
        // The result is true for multi-byte UTF-8, and false for plain ASCII and for lead byte
        // 0xE6 followed by a non-continuation byte.
        Assert.True(ImageHelper.IsTextUtf8(System.Text.Encoding.UTF8.GetBytes("托盘")));
        Assert.False(ImageHelper.IsTextUtf8("tray"u8.ToArray()));
        Assert.False(ImageHelper.IsTextUtf8([0xE6, 0x41]));
        Assert.Equal(2.5, ImageHelper.ComputeMeanGray([1, 2, 3, 4]));

        // Converting to an ImageSharp size drops the fraction: 4.6 × 3.2 becomes 4 × 3.
        Assert.Equal(new Size(4, 3), new Avalonia.Size(4.6, 3.2).ToImageSharpSize());
        Assert.Equal(new OpenCvSharp.Size(4, 3), new Avalonia.Size(4, 3).ToCvSize());
        Assert.Equal(new Avalonia.Size(5, 6), new OpenCvSharp.Size(5, 6).ToAvaloniaSize());
        Assert.Equal((5, 6), new Size(5, 6).ToSize());
        Assert.Equal(new OpenCvSharp.Size(5, 6), new Size(5, 6).ToOpenCvSize());

        var box = new Rectangle(0, 0, 30, 40);
        // For 30 × 40 the average side is (30 + 40) / 2 = 35, the diagonal is √(900 + 1600) = 50
        // and the area is 1200.
        Assert.Equal((35, 50, 1200), (box.GetAverageSideLength(), box.GetDiagonal(), box.Area()));
        // Center (10, 20) with size 10 × 20 gives left 5, top 10, right 15, bottom 30.
        Assert.Equal((5f, 10f, 15f, 30f), (((float, float, float, float))(10f, 20f, 10f, 20f)).CenterToTopLeft());
        Assert.Equal(new Rectangle(1, 2, 3, 4), new RectangleF(1.2f, 2.4f, 3.4f, 4.4f).ToRectangle());
        Assert.Equal(1f, Color.White.GetBrightness(), 3);
        Assert.Equal(0f, Color.Black.GetBrightnessSimple(), 3);
        // Alpha 128 of 255 is about 0.502, which equals 0.5 at two decimals.
        Assert.Equal(0.5f, Color.FromRgba(0, 0, 0, 128).GetAlpha(), 2);
    }

    /// <summary>
    /// Pack = 1 removes the tail padding an int-and-short struct would otherwise get, so the struct
    /// matches the 6-byte input.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    private struct Header
    {
        public int Width;
        public short Depth;
    }

    [Fact]
    public void Letterbox_pads_scales_and_maps_back()
    {
        // Fitting 200 × 100 into 100 scales by 0.5 to 100 × 50, leaving (100 − 50) / 2 = 25 black
        // rows above and below.
        using var image = new Image<Rgb24>(200, 100, new Rgb24(200, 10, 10));
        var info = image.Letterbox(100);
        using var boxed = info.Image!;
        Assert.Equal((100, 100, 0.5f, 0, 25), (boxed.Width, boxed.Height, info.Scale, info.PadLeft, info.PadTop));
        Assert.Equal(new Rgb24(0, 0, 0), boxed[50, 10]);
        Assert.Equal(new Rgb24(200, 10, 10), boxed[50, 50]);
        // Corners (10, 40) and (30, 50) lose the padding and are divided by 0.5, giving x 20 to 60
        // and y 30 to 50.
        Assert.Equal(new Rectangle(20, 30, 40, 20), info.TransformBack(10, 40, 30, 50));
        // Corners mapped outside the source are clamped: (−20, −50) becomes (0, 0) and (300, 250)
        // becomes (199, 99).
        Assert.Equal(new Rectangle(0, 0, 199, 99), info.TransformBack(-10, 0, 150, 150));
        Assert.Equal(100, info.OutputSize);

        // Stretching scales x by 0.5 and y by 1, so (10, 10)–(30, 30) maps to x 20–60 and y 10–30;
        // Scale reports only the 0.5.
        var stretched = image.Letterbox(100, keepAspectRatio: false);
        Assert.Equal((100, 100), (stretched.Image!.Width, stretched.Image.Height));
        Assert.Equal(new Rectangle(20, 10, 40, 20), stretched.TransformBack(10, 10, 30, 30));

        var calc = LetterboxInfo.Calculate(200, 100, 100, true);
        Assert.Equal((0.5f, 0, 25), (calc.Scale, calc.PadLeft, calc.PadTop));
        Assert.Equal(0.5f, LetterboxInfo.Calculate(200, 100, 100, false).Scale);
        Assert.Equal(new Rectangle(20, 10, 40, 20), LetterboxInfo.Calculate(200, 100, 100, false).TransformBack(10, 10, 30, 30));
        Assert.Throws<ArgumentException>(() => image.Letterbox(0));
    }

    [Fact]
    public void Honeycomb_pitch_and_grid_size()
    {
        // Columns 86.6 apart; each column holds points 100 apart, odd columns shifted by 50.
        var points = new List<Point>();
        for (var col = 0; col < 4; col++)
        for (var row = 0; row < 4; row++)
            points.Add(new Point((int)Math.Round(col * 86.6), row * 100 + (col % 2) * 50));

        // Rounding puts the columns at x 0, 87, 173 and 260, and the result is (100, 86); three
        // points are too few and give (0, 0).
        Assert.Equal((100, 86), HoneycombHelper.ComputePitch(points, 100));
        Assert.Equal((0, 0), HoneycombHelper.ComputePitch(points.Take(3).ToList(), 100));
        // The counts equal 100 / 10 + 1 = 11 and 50 / 10 + 1 = 6; a zero pitch gives (0, 0)
        // without throwing.
        Assert.Equal((11, 6), HoneycombHelper.ComputeGridSize(50, 100, 10, 10));
        Assert.Equal((0, 0), HoneycombHelper.ComputeGridSize(50, 100, 0, 0));
    }
}
