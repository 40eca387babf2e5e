/*
 * Scores a raw pixel buffer by wrapping it in a Mat, reducing it to one grey channel and computing
 * five metrics on that grey image. The metrics are blended into an overall score. The metrics have
 * unrelated scales (variance, grey levels, a 0–100 score, decibels), so each is squashed into [0,
 * 1) before weighting. The helpers keep no state and dispose their temporary Mats through using
 * declarations.
 */
using OpenCvSharp;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.ImageMetricses;

/// <summary>
/// 图像质量分析器
/// </summary>
public class ImageQualityAnalyzer
{
    /// <summary>
    /// 评估图像质量
    /// </summary>
    /// <param name="pixels"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="pixelType"></param>
    /// <returns></returns>
    public static ImageMetrics Evaluate(
        byte[] pixels,
        int width,
        int height,
        PixelType pixelType)
    {
        using var mat = pixels.ToMat(pixelType, width, height);
        using var gray = new Mat();

        // Multi-channel input is converted as BGR; single-channel input is copied, so gray is
        // always a separate Mat owned here.
        if (mat.Channels() > 1)
            Cv2.CvtColor(mat, gray, ColorConversionCodes.BGR2GRAY);
        else
            mat.CopyTo(gray);

        // All five helpers read gray without writing to it, so their order does not matter.
        var sharp = ComputeSharpnessRobust(gray);
        var contrast = ComputeContrastRms(gray);
        var exposure = ComputeExposureScore(gray);
        var snr = EstimateSnr(gray);
        var edge = ComputeEdgeStrength(gray);

        var overall = ComputeOverallScore(
            sharp,
            contrast,
            exposure,
            snr,
            edge);

        return new ImageMetrics
        {
            Sharpness = sharp,
            Contrast = contrast,
            ExposureScore = exposure,
            Snr = snr,
            EdgeStrength = edge,
            OverallScore = overall
        };
    }

    // ----------------------------------------------------
    // Sharpness: 高斯模糊 + 拉普拉斯方差
    // ----------------------------------------------------
    /// <summary>
    /// 计算图像锐度 先高斯模糊去噪，再用拉普拉斯算子提取高频细节，计算其方差得到锐度指标
    /// </summary>
    /// <param name="gray"></param>
    /// <returns></returns>
    private static double ComputeSharpnessRobust(Mat gray)
    {
        using var smooth = gray.GaussianBlur(new Size(3, 3), 0);
        using var lap = new Mat();

        // A 64-bit float output keeps negative Laplacian responses. The squared standard deviation
        // below is their variance, e.g. stddev 12 gives sharpness 144.
        Cv2.Laplacian(smooth, lap, MatType.CV_64F);

        Cv2.MeanStdDev(lap, out _, out var stddev);

        return stddev[0] * stddev[0];
    }

    // ----------------------------------------------------
    // Contrast: RMS
    // ----------------------------------------------------
    /// <summary>
    /// 计算对比度：RMS 灰度标准差的二次平均，代表亮暗差异强度
    /// </summary>
    /// <param name="gray"></param>
    /// <returns></returns>
    private static double ComputeContrastRms(Mat gray)
    {
        var avg = Cv2.Mean(gray).Val0;

        using var diff = new Mat();
        // In floating point, pixels below the mean and squares above 255 keep their values.
        gray.ConvertTo(diff, MatType.CV_32F);
        Cv2.Subtract(diff, Scalar.All(avg), diff);
        Cv2.Multiply(diff, diff, diff);

        // The root of the mean squared deviation is the grey standard deviation, e.g. pixels 100
        // and 140: mean 120, squares 400 each, result 20.
        return Math.Sqrt(Cv2.Mean(diff).Val0);
    }

    // ----------------------------------------------------
    // Exposure: 直方图集中度
    // ----------------------------------------------------
    private static double ComputeExposureScore(Mat gray)
    {
        double meanGray = Cv2.Mean(gray).Val0;

        // ① 亮度靠近 50% 灰度
        double brightnessError =
            Math.Abs(meanGray - 120.0) / 120.0;
        // A mean of 120 scores 1, 60 or 180 score 0.5, and 0 or 240 and above clamp to 0.
        double midScore = 1.0 - brightnessError;
        midScore = Math.Clamp(midScore, 0.0, 1.0);

        // ② 过曝 / 欠曝惩罚（非常关键）
        int total = gray.Rows * gray.Cols;

        using var highMask = new Mat();
        Cv2.Compare(gray, new Scalar(250), highMask, CmpTypes.GE);
        int highCount = Cv2.CountNonZero(highMask);

        using var lowMask = new Mat();
        Cv2.Compare(gray, new Scalar(5), lowMask, CmpTypes.LE);
        int lowCount = Cv2.CountNonZero(lowMask);

        // Pixels at or above 250 and at or below 5 count together. 2% of them gives a penalty term
        // of 1 − 0.1 = 0.9, and 20% or more gives 0.
        double ratio = (highCount + lowCount) / (double)total;

        // ③ 过曝/欠曝惩罚项（非线性，越极端惩罚越大）
        var penalty = 1.0 - Math.Min(ratio * 5.0, 1.0);

        // ④ 亮度分布宽度（亮度范围越宽，得分越高）
        Cv2.MeanStdDev(gray, out _, out var stdScalar);
        double std = stdScalar[0];

        // A grey standard deviation of 70 or more earns the full term; 35 earns 0.5.
        double contrastRange = Math.Clamp(std / 70.0, 0.0, 1.0);

        // ⑤ 最终权重组合
        double score =
            0.5 * penalty +          // 防过曝/欠曝
            0.35 * midScore +       // 亮度接近最佳区
            0.15 * contrastRange;   // 亮度分布

        // The weights sum to 1, e.g. penalty 0.9, midScore 1 and range 0.5 give 45 + 35 + 7.5 =
        // 87.5.
        return Math.Round(score * 100, 2);
    }
    // ----------------------------------------------------
    // SNR: Gaussian residual
    // ----------------------------------------------------
    private static double EstimateSnr(Mat gray)
    {
        // A 100×100 patch centred on the image; a side shorter than 100 pixels is used whole.
        var roi = new Rect(
            Math.Max(0, gray.Cols / 2 - 50),
            Math.Max(0, gray.Rows / 2 - 50),
            Math.Min(100, gray.Cols),
            Math.Min(100, gray.Rows));

        using var patch = new Mat(gray, roi);
        using var blur = patch.GaussianBlur(new Size(5, 5), 0);
        using var diff = new Mat();

        Cv2.Absdiff(patch, blur, diff);

        var noise = Cv2.Mean(diff).Val0;
        var signal = Cv2.Mean(patch).Val0;

        // A black patch or one with zero residual would make the log undefined or infinite, so 0
        // is returned instead.
        if (signal <= 0 || noise <= 0)
            return 0;

        // Example: a patch mean of 100 with a mean residual of 1 gives 20·log10(100) = 40 dB.
        return 20 * Math.Log10(signal / noise);
    }

    // ----------------------------------------------------
    // EdgeStrength: Sobel magnitude
    // ----------------------------------------------------
    private static double ComputeEdgeStrength(Mat gray)
    {
        using var gx = new Mat();
        using var gy = new Mat();

        // Float derivatives keep negative gradients; the magnitude is √(gx²+gy²) per pixel,
        // averaged over the image.
        Cv2.Sobel(gray, gx, MatType.CV_64F, 1, 0);
        Cv2.Sobel(gray, gy, MatType.CV_64F, 0, 1);

        using var mag = new Mat();
        Cv2.Magnitude(gx, gy, mag);

        return Cv2.Mean(mag).Val0;
    }

    // ----------------------------------------------------
    // OverallScore: 加权归一化
    // ----------------------------------------------------
    private static double ComputeOverallScore(
        double sharp,
        double contrast,
        double exposure,
        double snr,
        double edge)
    {
        // The weights total 1.0 and each term is below 1, so the rounded score stays under 100.
        var score =
            0.40 * Normalize(sharp)
            + 0.25 * Normalize(contrast)
            + 0.15 * Normalize(exposure)
            + 0.10 * Normalize(edge)
            + 0.10 * Normalize(snr);

        return Math.Round(score * 100, 2);
    }

    private static double Normalize(double v)
    {
        if (double.IsNaN(v) || v < 0)
            return 0;

        // v/(v+1) maps 1 to 0.5 and 9 to 0.9, while an exposure of 87.5 already maps to about
        // 0.99. NaN and negatives, such as a negative SNR, count as 0.
        return v / (v + 1.0);
    }
}
