using OpenCvSharp;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Optics.Analysis;

/// <summary>
/// Scores one grayscale view of a frame on several independent metrics and folds them into a 0–100
/// OverallScore. Colour input is reduced to gray first, so every metric sees a single channel.
/// </summary>
public class ImageQualityAnalyzer
{
    /// <summary>
    /// Each K is the value at which its metric reaches tanh(1), about 0.76, of its full weight. For
    /// example, a sharpness of 300 with the default SharpnessK maps to 0.76, and 600 maps to about
    /// 0.96.
    /// </summary>
    public class NormalizeParams
    {
        /// <summary>
        /// 锐度归一化常数
        /// </summary>
        public double SharpnessK { get; set; } = 300.0;

        /// <summary>
        /// 对比度归一化常数
        /// </summary>
        public double ContrastK { get; set; } = 40.0;

        /// <summary>
        /// 边缘强度归一化常数
        /// </summary>
        public double EdgeK { get; set; } = 50.0;

        /// <summary>
        /// 信噪比归一化常数
        /// </summary>
        public double SnrK { get; set; } = 20.0;

        /// <summary>
        /// Returns a fresh instance on every access, so a caller that changes the default cannot
        /// affect other analyses.
        /// </summary>
        public static NormalizeParams Default => new();
    }
    
    /// <summary>
    /// 计算图像质量指标 - 多因子融合算法
    /// </summary>
    public static ImageMetrics Analyze(byte[] pixels, int width, int height, PixelType pixelType, double targetMean, NormalizeParams? normalizeParams = null)
    {
        // A null argument falls back to the default constants.
        var p = normalizeParams ?? NormalizeParams.Default;
        
        using var src = pixels.ToMat(pixelType, width, height);
        using var gray = new Mat();
        if (src.Channels() > 1)
        {
            Cv2.CvtColor(src, gray, ColorConversionCodes.BGR2GRAY);
        }
        else
        {
            // The copy keeps gray as a separate Mat from src, so both can be disposed
            // independently.
            src.CopyTo(gray);
        }

        // 1) 基础亮度统计
        double mean = ComputeMean(gray);
        // The result is returned for reporting only. The exposure score computes its own clip
        // ratio from the same gray image.
        double clipRatio = ComputeClipRatio(gray);

        // 2) 锐度（使用鲁棒方差）
        double sharpness = ComputeSharpnessRobust(gray);

        // 3) 对比度（全局RMS）
        double contrast = ComputeContrastRms(gray);

        // 4) 曝光惩罚项（过曝/过暗/裁剪）
        double exposureScore = ComputeExposureScore(gray, targetMean);

        // 5) 简易信噪比估算
        double snr = EstimateSnr(gray);

        // 6) 边缘强度（Sobel梯度幅值均值）
        double edge = ComputeEdgeStrength(gray);

        // Sharpness, contrast, edge and SNR are raw, unbounded values here. Only the exposure
        // score arrives already on a 0–100 scale.
        double overall = ComputeOverallScore(sharpness, contrast, exposureScore, snr, edge, p);

        return new ImageMetrics
        {
            MeanGray = mean,
            ClipRatio = clipRatio,
            Sharpness = sharpness,
            Contrast = contrast,
            ExposureScore = exposureScore,
            Snr = snr,
            EdgeStrength = edge,
            OverallScore = overall
        };
    }

    private static double ComputeMean(Mat gray)
    {
        var mean = Cv2.Mean(gray);
        return mean.Val0;
    }

    /// <summary>
    /// 计算图像中被裁剪（过亮或过暗）的像素比例.
    /// 
    /// 这个方法统计图像中像素值过低（&lt;=5）或过高（&gt;=250）的像素数量，这些像素通常表示 过曝或欠曝区域， 在机器视觉和图像识别中， 这些极值像素往往无法提供有效信息，
    /// 并可能影响后续的分析算法性能。 通过计算裁剪比例，可以评估图像质量和曝光情况。
    /// </summary>
    /// <param name="gray">输入的灰度图像矩阵， 像素值范围为 0-255</param>
    /// <returns>裁剪像素占总像素的比例，取值范围 [0, 1]</returns>
    /// <remarks>
    /// - 过亮阈值设为 250，过暗阈值设为 5， 这些阈值在大多数图像处理场景中是合理的
    /// - 该方法假设输入为单通道灰度图， 彩色图像需要先转换为灰度图
    /// - 当图像大部分区域为裁剪区域时，返回值接近 1； 当图像正常时，返回值接近 0
    /// </remarks>
    private static double ComputeClipRatio(Mat gray)
    {
        // An empty image gives a total of 0, and the division below then yields NaN rather than
        // throwing.
        int total = gray.Rows * gray.Cols;
        using var highMask = new Mat();
        Cv2.Compare(gray, new Scalar(250), highMask, CmpTypes.GE);
        int highCount = Cv2.CountNonZero(highMask);

        using var lowMask = new Mat();
        Cv2.Compare(gray, new Scalar(5), lowMask, CmpTypes.LE);
        int lowCount = Cv2.CountNonZero(lowMask);
        // Only a pixel that is both >= 250 and <= 5 could be counted twice, which cannot happen,
        // so the ratio stays within [0, 1].
        return (double)(highCount + lowCount) / total;
    }

    /// <summary>
    /// 图像锐度计算 - 鲁棒方差法
    /// </summary>
    /// <param name="gray">灰度图像</param>
    /// <returns>图像锐度值（方差值）</returns>
    /// <summary>
    /// 使用改进的方差法计算图像锐度， 通过高斯模糊和拉普拉斯算子测量图像的边缘清晰度。
    /// 这种方法相比传统的Variance of Laplacian方法（第一个算法）更加鲁棒，能够有效处理噪声干扰， 同时保持对细节变化的敏感性。</summary>
    /// <param name="gray">输入的灰度图像， 像素值范围[0-255]（Mat矩阵类型的灰度图像）</param>
    /// <returns>返回图像锐度值（double类型），数值越大表示图像越清晰，数值越小表示图像越模糊</returns>
    /// <remarks>
    /// 方法使用3x3高斯核进行预处理以减少噪声影响， 然后应用拉普拉斯算子检测边缘， 最后计算其标准差的平方作为锐度指标。
    /// 相比于Variance of Laplacian方法，直接使用方差而非标准差可以更好地建模噪声分布， 同时保持对图像细节的敏感性。
    /// </remarks>
    private static double ComputeSharpnessRobust(Mat gray)
    {
        // The 3x3 blur runs before the Laplacian so that single-pixel noise does not inflate the
        // variance.
        using var blur = gray.GaussianBlur(new Size(3, 3), 0);
        using var lap = new Mat();
        // A 64-bit float output keeps negative Laplacian responses, which an 8-bit output would
        // clip to zero.
        Cv2.Laplacian(blur, lap, MatType.CV_64F);
        Cv2.MeanStdDev(lap, out _, out var stddev);
        return stddev[0] * stddev[0];
    }

    /// <summary>
    /// 计算图像的RMS对比度值
    /// </summary>
    /// <param name="gray">输入的灰度图像矩阵</param>
    /// <returns>返回图像的RMS对比度值</returns>
    /// <summary>
    /// 计算图像的全局RMS对比度， 该方法首先计算图像的平均亮度值，然后计算每个像素与平均亮度的差值平方，最后返回差值平方的平均值的平方根（即RMS对比度）
    /// 该指标能有效衡量图像亮度变化范围，数值越高表示图像对比度越强
    /// </summary>
    /// <remarks>
    /// 方法使用OpenCV库进行矩阵运算，包括均值计算、像素差值计算和元素级乘法运算 计算过程中会自动处理矩阵的维度匹配问题
    /// </remarks>
    private static double ComputeContrastRms(Mat gray)
    {
        var meanVal = Cv2.Mean(gray).Val0;
        using var mat32f = new Mat();
        // Once in float, the squared differences below can exceed 255 without saturating.
        gray.ConvertTo(mat32f, MatType.CV_32F); // 转浮点避免溢出
        Cv2.Subtract(mat32f, Scalar.All(meanVal), mat32f);
        Cv2.Multiply(mat32f, mat32f, mat32f); // 方差基础项

        return Math.Sqrt(Cv2.Mean(mat32f).Val0); // 全局RMS
    }

    /// <summary>
    /// 计算曝光分数：综合目标亮度差异、裁剪比例和全局亮度变化的曝光质量评估
    /// </summary>
    /// <param name="gray">输入的灰度图像矩阵</param>
    /// <param name="targetMean">期望的目标平均亮度值</param>
    /// <returns>返回曝光质量评分，数值越高表示曝光质量越好</returns>
    /// <summary>
    /// 该方法通过多个指标综合评估图像曝光质量，包括：
    /// 1. 图像平均亮度与目标亮度的差异（误差越小越好）
    /// 2. 过曝/欠曝像素比例（比例越低越好）
    /// 3. 图像全局亮度标准差（标准差越高越好，表示动态范围丰富）
    /// </summary>
    private static double ComputeExposureScore(Mat gray, double targetMean)
    {
        double mean = ComputeMean(gray);
        Logger.Debug($"targetMean: {targetMean}; mean: {mean}");
        // 亮度接近目标
        double brightnessErr = Math.Abs(mean - targetMean);
        // The brightness score falls linearly to 0 at 50 gray levels from the target. For example,
        // a mean of 100 against a target of 120 gives 1 - 20/50 = 0.6.
        double brightnessScore = 1 - Math.Min(brightnessErr / 50.0, 1); // 允许误差50级，可调

        // 过曝 / 欠曝比例
        double clipRatio = ComputeClipRatio(gray);
        // The clip score falls linearly to 0 once 20% of pixels are clipped. For example, a ratio
        // of 0.08 gives 1 - 0.4 = 0.6.
        double clipScore = 1 - Math.Min(clipRatio * 5, 1); // 比例>20%直接得0分

        // 全局亮度变化丰富度（全局标准差）
        Cv2.MeanStdDev(gray, out _, out var stddev);
        // Full marks are reached at a standard deviation of 50. For example, 25 gives 0.5.
        double varianceScore = Math.Clamp(stddev[0] / 50.0, 0, 1); // 越大越好

        // 加权合成曝光分数
        double exposureScore = 0.45 * clipScore
                               + 0.40 * brightnessScore
                               + 0.15 * varianceScore;

        // The weights sum to 1, so the result lies in [0, 100]. For example, 0.6, 0.6 and 0.5 give
        // 0.45·0.6 + 0.40·0.6 + 0.15·0.5 = 0.585, which becomes 58.5.
        return Math.Round(exposureScore * 100, 4);
    }

    /// <summary>
    /// 信噪比(SNR)估算函数
    /// 1. 从图像中心区域提取信号
    /// 2. 使用高斯模糊作为噪声模型
    /// 3. 计算信号与噪声的比值
    /// </summary>
    /// <param name="gray">输入的灰度图像矩阵</param>
    /// <returns>返回以分贝(dB)为单位的信噪比值</returns>
    private static double EstimateSnr(Mat gray)
    {
        // 【取图像中心区域的信号值】
        // 简化模型：中心区域代表主要信号
        int size = Math.Min(100, Math.Min(gray.Cols, gray.Rows));
        // The window is a centred square of up to 100 pixels on its shortest side. An image
        // smaller than 100 pixels uses its whole shorter dimension.
        int x = Math.Max(0, gray.Cols / 2 - size / 2);
        int y = Math.Max(0, gray.Rows / 2 - size / 2);
        int width = Math.Min(size, gray.Cols - x);
        int height = Math.Min(size, gray.Rows - y);
        var roiRect = new Rect(x, y, width, height);

        // This is a view into gray with no pixel copy.
        using var signal = new Mat(gray, roiRect);

        // 【用高斯模糊当噪声模型】
        // 认为高斯模糊带来的变化 = 噪声本身
        using var noise = signal.GaussianBlur(new Size(5, 5), 0);
        using var diff = new Mat();
        Cv2.Absdiff(signal, noise, diff);

        // The mean absolute difference from the blurred window stands in for the noise level. A
        // flat window gives 0, and the method then returns 0.
        double noiseVal = Cv2.Mean(diff).Val0; // 噪声
        double signalVal = Cv2.Mean(signal).Val0;

        // 【最终信噪比】
        if (signalVal <= 0 || noiseVal <= 0) return 0;
        // The ratio is expressed in amplitude decibels. For example, a signal of 120 and noise of
        // 1.2 give 20·log10(100) = 40 dB.
        return 20 * Math.Log10(signalVal / noiseVal);
    }

    /// <summary>
    /// 计算图像的边缘强度
    /// 该方法使用Sobel算子计算图像在X方向和Y方向的梯度， 然后计算梯度幅值的平均值作为边缘强度指标
    /// </summary>
    /// <param name="gray">输入的灰度图像矩阵</param>
    /// <returns>返回图像的边缘强度值，数值越大表示边缘越明显</returns>
    private static double ComputeEdgeStrength(Mat gray)
    {
        using var gradX = new Mat();
        using var gradY = new Mat();
        // Sobel output is 64-bit float, so negative gradients survive before the magnitude is
        // taken.
        Cv2.Sobel(gray, gradX, MatType.CV_64F, 1, 0);
        Cv2.Sobel(gray, gradY, MatType.CV_64F, 0, 1);

        using var mag = new Mat();
        Cv2.Magnitude(gradX, gradY, mag);
        return Cv2.Mean(mag).Val0;
    }

    /// <summary>
    /// 计算图像综合评分的核心算法 该方法通过多个图像质量指标的加权融合， 并结合曝光分数进行动态权重调整，
    /// 最终输出0-100之间的图像质量评分。 该算法特别注重曝光状况对整体评分的影响： 当曝光分数较低时，图像锐度、对比度等指标的权重会相应降低，避免在曝光不良的情况下给出虚高的评分。
    /// </summary>
    private static double ComputeOverallScore(double sharp, double contrast, double exposure, double snr, double edge, NormalizeParams p)
    {
        // Exposure already lies on 0–100, so dividing by 100 maps it onto 0–1.
        double ToFraction(double x) => x / 100d; // 任意数值转为 0–1 的柔性因子
        var exposureFactor = ToFraction(exposure);
        // The damping factor ranges from 0.5 at zero exposure to 1 at full exposure. It halves the
        // detail terms in the worst case.
        double detailDamping = 0.5 + 0.5 * exposureFactor;
        // The weights sum to 1. For example, with an exposure of 58.5, detailDamping is 0.7925, and
        // the exposure term alone contributes 0.2925 before scaling.
        double overall = 0.50 * exposureFactor +
                         0.20 * TanhNormalize(sharp, p.SharpnessK) * detailDamping +
                         0.15 * TanhNormalize(contrast, p.ContrastK) * detailDamping +
                         0.10 * TanhNormalize(edge, p.EdgeK) * detailDamping +
                         0.05 * TanhNormalize(snr, p.SnrK);
        // Scaling by 100 and rounding to 4 decimals matches the format of the exposure score.
        overall *= 100;
        return Math.Round(overall, 4);
    }

    // 【关键】最原始、最稳的 0~1 柔性非线性
    /// <summary>
    /// 对输入值进行hyperbolic tangent (tanh)归一化处理
    /// </summary>
    /// <param name="v">待归一化的输入值</param>
    /// <param name="k">归一化系数，控制函数的曲线陡峭程度</param>
    /// <returns>返回0到1之间的值，表示归一化后的结果</returns>
    /// <summary>
    /// tanh函数将任意实数映射到(-1,1)区间，tanh(0)=0
    /// 该方法首先检查输入值的有效性（处理NaN值和负值），
    /// 然后通过v/k计算相对位置并应用tanh函数进行归一化 结果范围在0到1之间，数值越大表示原始值越大
    /// </summary>
    private static double TanhNormalize(double v, double k)
    {
        // NaN, negative values and a non-positive k all map to 0, so the result always lies in [0,
        // 1).
        if (double.IsNaN(v) || v < 0 || k <= 0) return 0;
        return Math.Tanh(v / k);
    }
}
