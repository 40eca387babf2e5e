/*
 * Tests image-quality metrics, metric scorers, sample aggregation and pixel-to-millimetre
 * conversion on synthetic 64×64 Mono8 checkerboards. Several analyzer and aggregator classes with
 * the same name live in different namespaces, so they are aliased, and some are run on the same
 * inputs to show they give the same numbers. Checkerboard and Blurred produce the inputs; each
 * test feeds them to Analyze or Evaluate and compares scores or derived values.
 */
using OpenCvSharp;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.Optics;
using Torbelio.Baselib.Optics.Analysis;
using Torbelio.Baselib.Utils.Optics;
using Aggregator = Torbelio.Baselib.Optics.Aggregator.ImageMetricsAggregator;
using UtilsAggregator = Torbelio.Baselib.Utils.Optics.ImageMetricsAggregator;
using MetricsAggregator = Torbelio.Baselib.ImageMetricses.ImageMetricsAggregator;
using UtilsAnalyzer = Torbelio.Baselib.Utils.Optics.ImageQualityAnalyzer;
using MetricsAnalyzer = Torbelio.Baselib.ImageMetricses.ImageQualityAnalyzer;
using ImageQualityAnalyzer = Torbelio.Baselib.Optics.Analysis.ImageQualityAnalyzer;

namespace Torbelio.Baselib.Tests;

public class OpticsTests
{
    private const int Size = 64;

    /// <summary>A checkerboard of 8-pixel squares at mean ± swing, with a little noise.</summary>
    private static byte[] Checkerboard(double mean, double swing, int seed = 0)
    {
        // With seed 0 the noise term is multiplied by 0, so the default board is exact. Other
        // seeds add an integer from -2 to 2 to each pixel.
        var random = new Random(seed);
        var pixels = new byte[Size * Size];
        for (var y = 0; y < Size; y++)
        for (var x = 0; x < Size; x++)
        {
            // The parity of x / 8 + y / 8 alternates 8-pixel squares. For mean 120 and swing 50
            // the squares are 170 and 70, averaging exactly 120.
            var value = ((x / 8 + y / 8) % 2 == 0 ? mean + swing : mean - swing) + random.Next(-2, 3) * (seed == 0 ? 0 : 1);
            // Values are clamped into the byte range. Checkerboard(128, 128) gives 256, which
            // becomes 255, and 0, so every pixel sits at an extreme.
            pixels[y * Size + x] = (byte)Math.Clamp(Math.Round(value), 0, 255);
        }
        return pixels;
    }

    private static byte[] Blurred(byte[] pixels)
    {
        using var mat = Mat.FromPixelData(Size, Size, MatType.CV_8UC1, pixels);
        // A 15×15 kernel with sigma 6 softens the square edges, so sharpness and edge strength
        // must drop while the mean stays about the same.
        using var blurred = mat.GaussianBlur(new OpenCvSharp.Size(15, 15), 6);
        blurred.GetArray(out byte[] result);
        return result;
    }

    [Fact]
    public void Sharp_well_exposed_images_score_highest()
    {
        var sharpPixels = Checkerboard(120, 50);
        var sharp = ImageQualityAnalyzer.Analyze(sharpPixels, Size, Size, PixelType.Mono8, 120);
        var blurred = ImageQualityAnalyzer.Analyze(Blurred(sharpPixels), Size, Size, PixelType.Mono8, 120);
        var clipped = ImageQualityAnalyzer.Analyze(Checkerboard(128, 128), Size, Size, PixelType.Mono8, 120);

        // On the noise-free board the mean is 120, nothing is clipped, and the reported contrast
        // equals the swing of 50.
        Assert.Equal((120, 0, 50), (sharp.MeanGray, sharp.ClipRatio, sharp.Contrast));
        // Every pixel of the 128 ± 128 board is 0 or 255, so the clip ratio is 1.
        Assert.Equal(1, clipped.ClipRatio);
        Assert.True(sharp.Sharpness > blurred.Sharpness);
        Assert.True(sharp.EdgeStrength > blurred.EdgeStrength);
        Assert.True(sharp.OverallScore > blurred.OverallScore);
        Assert.True(sharp.ExposureScore > clipped.ExposureScore);
        Assert.True(sharp.OverallScore > clipped.OverallScore);
        Assert.InRange(sharp.OverallScore, 0, 100);
        Assert.Equal(50, UtilsAnalyzer.Evaluate(sharpPixels, Size, Size, PixelType.Mono8).Contrast, 3);
        Assert.Equal(20, MetricsAnalyzer.Evaluate(Checkerboard(120, 20), Size, Size, PixelType.Mono8).Contrast, 3);
    }

    [Fact]
    public void Exposure_and_distance_scorers()
    {
        IMetricScorer exposure = new ExposureAnalyzer(120);
        // At the target mean of 120 with no clipping the score is 1. Half the target mean with 10%
        // clipping scores 0.5, and twice the target with half the pixels clipped scores 0.
        Assert.Equal(1, exposure.Score(new ImageMetrics { MeanGray = 120, Snr = 30 }), 9);
        Assert.Equal(0.5, exposure.Score(new ImageMetrics { MeanGray = 60, ClipRatio = 0.1, Snr = 15 }), 9);
        Assert.Equal(0, exposure.Score(new ImageMetrics { MeanGray = 240, ClipRatio = 0.5 }), 9);

        IMetricScorer distance = new ObjectDistanceAnalyzer();
        // Expected value 0.65 × 0.5 + 0.35 × 0.75 = 0.5875, so sharpness 1 is taken to score 0.5
        // and edge strength 3 to score 0.75.
        Assert.Equal(0.65 * 0.5 + 0.35 * 0.75, distance.Score(new ImageMetrics { Sharpness = 1, EdgeStrength = 3 }), 9);
        Assert.Equal(0, distance.Score(new ImageMetrics()), 9);
    }

    [Fact]
    public void The_best_exposed_samples_choose_the_exposure()
    {
        var scorer = new ExposureAnalyzer(120);
        var aggregates = new List<ImageMetrics>();
        foreach (var exposure in new long[] { 1000, 2000, 3000, 4000, 5000 })
        {
            // Exposures of 1000 to 5000 scale to means of 40 to 200, so only 3000 lands on the
            // target of 120.
            var mean = exposure * 0.04; // 40, 80, 120, 160, 200 gray levels
            var samples = Enumerable.Range(1, 3)
                .Select(seed => ImageQualityAnalyzer.Analyze(Checkerboard(mean, 30, seed), Size, Size, PixelType.Mono8, 120))
                .ToList();
            // Three noisy samples per exposure are combined. Exposure time and distance are copied
            // from the arguments, and the mean stays within rounding of the board mean.
            var aggregate = Aggregator.Aggregate(samples, exposure, 130)!;
            Assert.Equal((exposure, 130.0), (aggregate.ExposureTime, aggregate.ObjectDistance));
            Assert.Equal(mean, aggregate.MeanGray, 0);
            aggregate.OverallScore = scorer.Score(aggregate);
            aggregates.Add(aggregate);
        }
        Assert.Equal(3000, Aggregator.SelectOptimalExposure(aggregates)!.ExposureTime);
        // With only the 1000 and 2000 aggregates, neither near the target, no exposure is chosen.
        Assert.Null(Aggregator.SelectOptimalExposure(aggregates.Take(2).ToList()));

        // Seven or more samples: the lowest and highest scores are trimmed.
        var seven = Enumerable.Range(0, 7).Select(i => new ImageMetrics { OverallScore = i, MeanGray = i * 10, ClipRatio = i == 6 ? 1 : 0 }).ToList();
        var trimmed = Aggregator.Aggregate(seven, 1, 2)!;
        // Trimming drops scores 0 and 6 and averages the remaining 1 to 5, giving score 3 and mean
        // 30. The clipped sample is dropped with score 6, so the clip ratio becomes 0.
        Assert.Equal((3, 30, 0), (trimmed.OverallScore, trimmed.MeanGray, trimmed.ClipRatio));
        Assert.Equal(30, UtilsAggregator.Aggregate(seven, 1, 2).MeanGray);
        Assert.Equal(3, MetricsAggregator.Aggregate(seven, 1).OverallScore);
        // A single sample is returned with its own score of 5.
        Assert.Equal(5, MetricsAggregator.Aggregate([new() { OverallScore = 5 }], 1).OverallScore);
        // Among scores 96, 100 and 90, this selector is expected to pick exposure 2 (score 96),
        // not the highest score.
        Assert.Equal(2, UtilsAggregator.SelectOptimalExposure([new() { OverallScore = 96, ExposureTime = 2 },
            new() { OverallScore = 100, ExposureTime = 3 }, new() { OverallScore = 90, ExposureTime = 1 }])!.ExposureTime);

        var frames = Enumerable.Range(1, 3).Select(seed => (Checkerboard(120, 30, seed), Size, Size)).ToList();
        var stable = UtilsAnalyzer.EvaluateStable(frames, PixelType.Mono8, 4000, 131)!;
        Assert.Equal((4000L, 131.0), (stable.ExposureTime, stable.ObjectDistance));
        Assert.True(stable.Sharpness > 0 && stable.OverallScore > 0);
        // Two frames are too few: EvaluateStable returns null, while three give a result.
        Assert.Null(UtilsAnalyzer.EvaluateStable(frames.Take(2), PixelType.Mono8, 4000, 131));

        // The scores come out as 50, 97, 100, 97, 100 for exposures 1000 to 5000. The expected
        // choice is 2000, and only four entries give null.
        var list = Enumerable.Range(1, 5).Select(i => new ImageMetrics { ExposureTime = i * 1000, OverallScore = i == 1 ? 50 : 97 + i % 2 * 3 }).ToList();
        Assert.Equal(2000, UtilsAnalyzer.SelectStableOptimal(list)!.ExposureTime);
        Assert.Null(UtilsAnalyzer.SelectStableOptimal(list.Take(4).ToList()));
    }

    [Fact]
    public void Pixels_convert_to_millimetres()
    {
        var telecentric = new TelecentricLensCalibrator(0.5, 12.8, 12.8, 5120, 5120);
        // 12.8 mm / 5120 px = 0.0025 mm on the sensor, divided by 0.5 gives 0.005 mm per pixel.
        Assert.Equal(0.005, telecentric.UnitPixelSize, 12);
        // 1.0 mm / 0.005 = 200 px.
        Assert.Equal(200, telecentric.ToPixelSize(1.0));
        // 0.0099 / 0.005 = 1.98, and the expected result is 1, not 2.
        Assert.Equal(1, telecentric.ToPixelSize(0.0099));
        Assert.Equal((400, 100), telecentric.ToPixelSize(2.0, 0.5));
        Assert.Equal(0.5, telecentric.ToPhysicalSize(100), 12);
        Assert.Equal((0.05, 0.1), telecentric.ToPhysicalSize(10, 20));
        // 5120 px × 0.005 mm = 25.6 mm on each axis.
        Assert.Equal((25.6, 25.6), telecentric.GetFieldOfView());
        Assert.Throws<ArgumentException>(() => new TelecentricLensCalibrator(0, 1, 1, 1, 1));

        var normal = new NormalLensCalibrator(25, 7.2, 5.4, 1920, 1440);
        var (x, y) = normal.GetPixelSize(500);
        // The sensor pitch is 7.2 / 1920 = 0.00375 mm. At distance 500 with focal length 25 it is
        // scaled by (500 − 25) / 25 = 19, giving 0.07125 mm.
        Assert.Equal(0.07125, x, 9);
        Assert.Equal(0.07125, y, 9);
        Assert.Equal(7.125, normal.GetPhysicalLengthX(100, 500), 9);
        Assert.Equal(14.25, normal.GetPhysicalLengthY(200, 500), 9);
        // Image distance f·u / (u − f) = 25 × 500 / 475.
        Assert.Equal(12500.0 / 475, NormalLensCalibrator.CalculateImageDistance(25, 500), 9);
        // A distance of 20 is inside the 25 mm focal length, so it is rejected.
        Assert.Throws<ArgumentException>(() => normal.GetPixelSize(20));
        // 7.2 / 1920 and 7.2 / 1080 give different pixel pitches on the two axes, which the
        // constructor rejects.
        Assert.Throws<ArgumentException>(() => new NormalLensCalibrator(25, 7.2, 7.2, 1920, 1080));

        // 100 px × 0.00375 mm × 500 / 25 = 7.5 mm, so this helper scales by u / f rather than (u −
        // f) / f.
        Assert.Equal(7.5, OpticsUtils.CalculateActualLength(100, 25, 7.2, 1920, 500), 9);
        Assert.Throws<ArgumentException>(() => OpticsUtils.CalculateActualLength(0, 25, 7.2, 1920, 500));
    }
}
