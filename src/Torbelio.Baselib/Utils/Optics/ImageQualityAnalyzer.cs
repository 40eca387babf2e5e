/*
 * Scores image quality from raw pixel buffers with OpenCV. Each frame becomes a single-channel
 * gray Mat, from which sharpness, RMS contrast, an exposure score, a center-patch SNR and mean
 * edge strength are computed and fused into a 0–100 overall score. EvaluateStable evaluates
 * several frames taken at one exposure and passes them to ImageMetricsAggregator for an
 * outlier-resistant average. SelectStableOptimal picks the shortest exposure scoring within 5% of
 * the best. Evaluate leaves MeanGray and ClipRatio unset.
 */
using OpenCvSharp;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Utils.Optics;

public class ImageQualityAnalyzer
{
    public static ImageMetrics Evaluate(byte[] pixels, int width, int height, PixelType pixelType)
    {
        using var mat = pixels.ToMat(pixelType, width, height);
        using var gray = new Mat();

        // Multi-channel input is converted assuming BGR channel order. Single-channel data is
        // copied into gray.
        if (mat.Channels() > 1)
            Cv2.CvtColor(mat, gray, ColorConversionCodes.BGR2GRAY);
        else
            mat.CopyTo(gray);

        var sharpness = ComputeSharpnessRobust(gray);
        var contrast = ComputeContrastRms(gray);
        var exposure = ComputeExposureScore(gray);
        var snr = EstimateSnr(gray);
        var edge = ComputeEdgeStrength(gray);

        var overall = ComputeOverallScore(
            sharpness,
            contrast,
            exposure,
            snr,
            edge);

        return new ImageMetrics
        {
            Sharpness = sharpness,
            Contrast = contrast,
            ExposureScore = exposure,
            Snr = snr,
            EdgeStrength = edge,
            OverallScore = overall
        };
    }

    public static ImageMetrics? EvaluateStable(
        IEnumerable<(byte[] data, int w, int h)> frames,
        PixelType pixelType,
        long exposureTime,
        double workDistance)
    {
        var samples = frames
            .Select(f =>
            {
                // Each sample is stamped with the shared exposure time. The aggregator sets
                // exposure time and work distance again on its result.
                var m = ImageQualityAnalyzer.Evaluate(f.data, f.w, f.h, pixelType);
                m.ExposureTime = exposureTime;
                return m;
            })
            .ToList();

        // Fewer than three frames yields null. Three to six frames take the MAD path in the
        // aggregator, and seven or more take the trimmed mean.
        if (samples.Count >= 3)
        {
            return ImageMetricsAggregator.Aggregate(samples, exposureTime, workDistance);
        }

        return null;
    }

    public static ImageMetrics? SelectStableOptimal(List<ImageMetrics> list)
    {
        // At least five entries are needed. When the best score is non-negative, the best entry
        // meets its own threshold, so candidates is not empty.
        if (list.Count < 5) return null;

        var maxScore = list.Max(m => m.OverallScore);
        var threshold = maxScore * 0.95;

        // Filter candidates that are within 95% of the max score
        var candidates = list
            .Where(m => m.OverallScore >= threshold)
            .OrderBy(m => m.ExposureTime)
            .ToList();

        if (candidates.Any())
        {
            // Return the one with shortest exposure but high quality
            return candidates.First();
        }

        return null;
    }

    /// <summary>
    /// Variance of the Laplacian of a 3x3 Gaussian-smoothed image, computed in 64-bit float so
    /// negative responses are kept; higher means sharper.
    /// </summary>
    private static double ComputeSharpnessRobust(Mat gray)
    {
        using var blur = gray.GaussianBlur(new OpenCvSharp.Size(3, 3), 0);
        using var lap = new Mat();

        Cv2.Laplacian(blur, lap, MatType.CV_64F);

        Cv2.MeanStdDev(lap, out _, out var stddev);

        return stddev[0] * stddev[0];
    }

    /// <summary>
    /// Population standard deviation of the gray levels: the mean of squared deviations from the
    /// mean, then its square root.
    /// </summary>
    private static double ComputeContrastRms(Mat gray)
    {
        var mean = Cv2.Mean(gray).Val0;

        using var diff = new Mat();
        // In floating point, pixels below the mean and squares above 255 keep their values.
        gray.ConvertTo(diff, MatType.CV_32F);
        Cv2.Subtract(diff, Scalar.All(mean), diff);

        Cv2.Multiply(diff, diff, diff);

        return Math.Sqrt(Cv2.Mean(diff).Val0);
    }

    private static double ComputeExposureScore(Mat gray)
    {
        var meanBrightness = Cv2.Mean(gray).Val0;

        var mid = 120.0;
        // Brightness falls linearly from 1 at gray 120 to 0 at gray 0 or 240: a mean of 60 gives
        // distance 0.5 and a score of 0.5.
        var distance = Math.Abs(meanBrightness - mid) / mid;
        var brightnessScore = 1.0 - distance;
        brightnessScore = Math.Clamp(brightnessScore, 0, 1);

        using var highMask = new Mat();
        // Both comparisons are strict, so only levels 251–255 and 0–4 count as clipped.
        Cv2.Compare(gray, new Scalar(250), highMask, CmpTypes.GT);
        var highPixels = Cv2.CountNonZero(highMask);

        using var lowMask = new Mat();
        Cv2.Compare(gray, new Scalar(5), lowMask, CmpTypes.LT);
        var lowPixels = Cv2.CountNonZero(lowMask);

        var total = gray.Rows * gray.Cols;
        var clipRatio = (double)(highPixels + lowPixels) / total;
        // Clipping at 20% or more zeroes this term; 4% clipped gives 0.8.
        var clipScore = 1.0 - Math.Min(clipRatio * 5, 1.0);

        Cv2.MeanStdDev(gray, out _, out var stddev);
        // The spread term saturates at a standard deviation of 70.
        var contrastScore = Math.Clamp(stddev[0] / 70.0, 0, 1);

        // Weight factors: Clipping is most important, then brightness, then contrast.
        var finalScore = 0.5 * clipScore + 0.35 * brightnessScore + 0.15 * contrastScore;

        // For example, clip 0.8, brightness 0.5 and spread 0.5 give 0.4 + 0.175 + 0.075 = 0.65,
        // which is returned as 65.
        return Math.Round(finalScore * 100, 2);
    }

    private static double EstimateSnr(Mat gray)
    {
        // Use a central ROI for noise estimation
        var roiWidth = Math.Min(100, gray.Cols);
        var roiHeight = Math.Min(100, gray.Rows);
        // The patch is centered and at most 100x100; an image smaller than that on an axis uses
        // its full extent there.
        var roi = new Rect(
            (gray.Cols - roiWidth) / 2,
            (gray.Rows - roiHeight) / 2,
            roiWidth,
            roiHeight
        );

        using var patch = new Mat(gray, roi);
        using var smooth = patch.GaussianBlur(new OpenCvSharp.Size(5, 5), 0);
        using var noise = new Mat();

        Cv2.Absdiff(patch, smooth, noise);

        var meanSignal = Cv2.Mean(patch).Val0;
        var meanNoise = Cv2.Mean(noise).Val0;

        // Zero is returned for an all-black patch or a patch with no blur difference. Otherwise
        // the result is in dB: a mean signal of 100 over a mean noise of 1 gives 40.
        if (meanSignal <= 0 || meanNoise <= 0)
            return 0;

        return 20.0 * Math.Log10(meanSignal / meanNoise);
    }

    /// <summary>
    /// Mean Sobel gradient magnitude over the whole image, computed in 64-bit float.
    /// </summary>
    private static double ComputeEdgeStrength(Mat gray)
    {
        using var gx = new Mat();
        using var gy = new Mat();

        Cv2.Sobel(gray, gx, MatType.CV_64F, 1, 0);
        Cv2.Sobel(gray, gy, MatType.CV_64F, 0, 1);

        using var mag = new Mat();
        Cv2.Magnitude(gx, gy, mag);

        return Cv2.Mean(mag).Val0;
    }

    private static double ComputeOverallScore(
        double sharp,
        double contrast,
        double exposure,
        double snr,
        double edge)
    {
        // Normalization helper to map values into 0..1 range
        static double Normalize(double v)
        {
            // Maps non-negative values to [0, 1) as v/(v+1): 1 gives 0.5 and 9 gives 0.9. NaN and
            // negative values give 0.
            if (double.IsNaN(v) || v < 0) return 0.0;
            // Use a hyperbolic tangent-like mapping for stability
            return v / (v + 1.0);
        }

        // The weights sum to 1. Exposure arrives on a 0–100 scale, so 65 normalizes to about
        // 0.985. Sharpness or contrast values well above 1 also come close to 1.
        var finalScore =
            0.40 * Normalize(sharp) +
            0.25 * Normalize(contrast) +
            0.15 * Normalize(exposure) +
            0.10 * Normalize(edge) +
            0.10 * Normalize(snr);

        // Return a 0-100 percentage score
        return Math.Round(finalScore * 100, 2);
    }
}
