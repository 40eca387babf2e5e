using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using OpenCvSharp;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Utils.Inspection;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 为 SixLabors.ImageSharp 的 <see cref="Image{TPixel}"/> 提供自定义扩展方法
    /// </summary>
    public static class ImageSharpExtensions
    {
        /// <summary>
        /// 将 ImageSharp 图像转换为原始像素字节数组（线性一维）
        /// </summary>
        /// <remarks>
        /// 输出格式说明：
        /// <list type="bullet">
        ///   <item>
        ///     <term>L8 (Luminance 8-bit)</term>
        ///     <description>单通道灰度图，每像素 1 字节</description>
        ///   </item>
        ///   <item>
        ///     <term>Rgb24</term>
        ///     <description>三通道彩色图，每像素 3 字节（R, G, B）</description>
        ///   </item>
        ///   <item>
        ///     <term>Bgra32</term>
        ///     <description>四通道彩色图（带透明度），每像素 4 字节（B, G, R, A）</description>
        ///     <para>注意：OpenCV 或 Avalonia 显示时可能需要交换 R/B 通道，取决于目标平台或渲染引擎。</para>
        ///   </item>
        /// </list>
        /// 输出数据是按行（从上到下）连续排列的紧凑格式，
        /// 无每行对齐或填充字节（padding），非常适合传输到 OpenCV、ONNX 或直接保存。
        /// </remarks>
        /// <typeparam name="TPixel">图像的像素类型</typeparam>
        /// <param name="image">要转换的 ImageSharp 图像对象</param>
        /// <returns>包含原始字节数据的新数组</returns>
        /// <example>
        /// 示例：转换为灰度图并获取原始字节数据
        /// <code>
        /// var grayImage = originalImage.CloneAs&lt;L8&gt;();
        /// byte[] grayBytes = grayImage.ToBytes();
        /// // grayBytes 长度 = width * height * 1
        /// </code>
        /// </example>
        public static byte[] ToBytes<TPixel>(this Image<TPixel> image)
            where TPixel : unmanaged, IPixel<TPixel>
        {
            // 计算总字节数：宽度 × 高度 × 每像素字节大小
            var resultLength = image.Width * image.Height * Unsafe.SizeOf<TPixel>();

            // 创建目标字节数组（无任何 padding）
            byte[] results = new byte[resultLength];

            // 将所有像素数据按行连续复制到目标数组
            image.CopyPixelDataTo(results);

            return results;
        }

        /// <summary>
        /// 将 ImageSharp 的 RGB 图像（<see cref="Rgb24"/>）转换为 OpenCvSharp 的 <see cref="Mat" /> 对象
        /// </summary>
        /// <remarks>
        /// <para>ImageSharp 默认：Rgb24（R, G, B）</para>
        /// <para>OpenCV 默认：BGR（B, G, R）</para>
        /// <para>此方法会自动将颜色顺序从 RGB 转换为 BGR，确保与 OpenCV 原生图像兼容。</para>
        /// 转换后的 Mat：
        /// <list type="bullet">
        ///   <item>类型：CV_8UC3（3 通道，每通道 8 位无符号整数）</item>
        ///   <item>尺寸：与原图一致（宽度 × 高度）</item>
        ///   <item>默认色彩空间：BGR</item>
        /// </list>
        /// </remarks>
        /// <param name="image">要转换的 ImageSharp RGB 图像</param>
        /// <returns>包含真实像素数据的 OpenCvSharp Mat 对象</returns>
        /// <example>
        /// 示例：将 ImageSharp 图像转为 OpenCV Mat 进行处理
        /// <code>
        /// var imageSharp = await Image.LoadAsync&lt;Rgb24&gt;("test.png");
        /// using var mat = imageSharp.ToMat();
        /// 
        /// // 现在可以使用 OpenCV 功能
        /// Cv2.Canny(mat, edges, 100, 200);
        /// Cv2.ImShow("Edges", edges);
        /// Cv2.WaitKey(0);
        /// </code>
        /// </example>
        public static Mat ToMat(this Image<Rgb24> image)
        {
            // 将 ImageSharp 图像转为原始字节数组（紧凑格式，无 padding）
            byte[] bytes = image.ToBytes();

            // 创建 CV_8UC3 类型的 Mat（3 通道 8 位）
            var mat = new Mat(image.Height, image.Width, MatType.CV_8UC3);

            // 将字节数据复制到 Mat 内部内存
            Marshal.Copy(bytes, 0, mat.Data, bytes.Length);

            // 将 RGB → BGR（OpenCV 默认颜色顺序）
            Cv2.CvtColor(mat, mat, ColorConversionCodes.RGB2BGR);

            return mat;
        }


        /// <summary>
        /// 将彩色 Rgb24 转换为 Mono8
        /// </summary>
        public static Image<L8> ToMono8(this Image<Rgb24> rgbImage)
        {
            // The output has the same dimensions as the source, so both row spans share one length
            // in the loop below.
            var monoImage = new Image<L8>(rgbImage.Width, rgbImage.Height);

            // ProcessPixelRows walks both images row by row, keeping the two accessors aligned on
            // the same y.
            rgbImage.ProcessPixelRows(monoImage, (rgbAccessor, monoAccessor) =>
            {
                for (int y = 0; y < rgbAccessor.Height; y++)
                {
                    var rgbRow = rgbAccessor.GetRowSpan(y);
                    var monoRow = monoAccessor.GetRowSpan(y);

                    for (int x = 0; x < rgbRow.Length; x++)
                    {
                        // The weights sum to 1.0, so the result stays within 0 to 255; the cast
                        // truncates, e.g. pure white gives 255 and (100, 150, 200) gives 140.
                        var pixel = rgbRow[x];

                        // 灰度公式
                        byte gray = (byte)(pixel.R * 0.299 + pixel.G * 0.587 + pixel.B * 0.114);

                        monoRow[x] = new L8(gray);
                    }
                }
            });

            return monoImage;
        }

        /// <summary>
        /// 将原始图像进行 Letterbox 处理：保持宽高比缩放 + 黑色补边
        /// </summary>
        /// <param name="image">原始图像</param>
        /// <param name="targetSize">目标宽高（正方形边长）</param>
        /// <param name="keepAspectRatio">是否保持宽高比缩放（true=Letterbox，false=拉伸填充）</param>
        /// <returns>Letterbox处理后的信息</returns>
        public static LetterboxInfo Letterbox(this Image<Rgb24> image, int targetSize, bool keepAspectRatio = true)
        {
            // Checked first because the scale and padding calculation reads the image width and
            // height.
            ArgumentNullException.ThrowIfNull(image, nameof(image));

            if (targetSize <= 0)
            {
                throw new ArgumentException("Target dimensions must be positive.");
            }

            // scale, padLeft and padTop are stored in the result so detection boxes can later be
            // mapped back to original-image coordinates.
            var (scale, padLeft, padTop) =
                YoloUtils.CalculateScaleAndPadding(image.Width, image.Height, targetSize, keepAspectRatio);

            Image<Rgb24> resizedImage;

            if (!keepAspectRatio)
            {
                // 直接拉伸填充为 target × target（适合已经是正方形的图片）
                resizedImage = image.Clone(ctx => ctx.Resize(targetSize, targetSize));
            }
            else
            {
                // Letterbox（保持比例 + 补边）
                int newWidth = (int)Math.Round(image.Width * scale);
                // Rounding can make the scaled size differ from the ideal by one pixel, e.g. 1920
                // x 1080 at 640 gives scale 1/3 and 640 x 360.
                int newHeight = (int)Math.Round(image.Height * scale);

                using var scaledImage = image.Clone(ctx => ctx.Resize(newWidth, newHeight));
                // The caller owns the returned image and must dispose it; the intermediate scaled
                // image is disposed here.
                resizedImage = new Image<Rgb24>(targetSize, targetSize);
                // Filling black first makes the padding bands black; the scaled image is then
                // drawn at the pad offset at full opacity.
                resizedImage.Mutate(ctx => { ctx.Fill(Color.Black).DrawImage(scaledImage, new SixLabors.ImageSharp.Point(padLeft, padTop), 1f); });
            }

            return new LetterboxInfo
            {
                Image = resizedImage,
                OriginalWidth = image.Width,
                OriginalHeight = image.Height,
                // A stretched image is scaled on each axis by its own factor.
                Scale = keepAspectRatio ? scale : (float)targetSize / image.Width,
                ScaleY = keepAspectRatio ? scale : (float)targetSize / image.Height,
                PadLeft = padLeft,
                PadTop = padTop
            };
        }
    }
}
