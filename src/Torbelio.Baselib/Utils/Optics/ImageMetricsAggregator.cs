/*
 * Reduces repeated ImageMetrics samples into one robust average and picks the shortest exposure
 * whose score is near the best. Aggregate uses a trimmed mean for seven or more samples and a
 * median-absolute-deviation filter for fewer. Both paths judge outliers by OverallScore alone,
 * then average every metric field of the remaining samples. They stamp the result with the given
 * exposure time and work distance.
 */
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Utils.Optics;

public static class ImageMetricsAggregator
{
    public static ImageMetrics Aggregate(
        IList<ImageMetrics> samples,
        long exposureTime,
        double workDistance)
    {
        // With seven samples, trimCount is max(1, 0) = 1, so the lowest and highest scores are
        // dropped and five are averaged.
        if (samples.Count >= 7)
        {
            return AggregateByTrimmedMean(samples, exposureTime, workDistance);
        }

        // An empty list reaches this path, where ElementAt(0) throws.
        return AggregateByMad(samples, exposureTime, workDistance);
    }

    public static ImageMetrics? SelectOptimalExposure(
        IList<ImageMetrics> samples,
        double scoreRatio = 0.95)
    {
        // Fewer than three samples yields null. With a non-negative best score, the best sample
        // itself passes the threshold, so First finds a candidate.
        if (samples.Count < 3) return null;

        var maxScore = samples.Max(m => m.OverallScore);
        // For example, a best score of 80 with ratio 0.95 gives a threshold of 76.
        var threshold = maxScore * scoreRatio;

        var candidates = samples
            .Where(m => m.OverallScore >= threshold)
            .OrderBy(m => m.ExposureTime);

        return candidates.First();
    }

    private static ImageMetrics AggregateByTrimmedMean(
        IList<ImageMetrics> samples,
        long exposureTime,
        double workDistance)
    {
        // About a tenth is trimmed from each end, with at least one: 25 samples give trimCount 2,
        // leaving 21 in the middle.
        var trimCount = Math.Max(1, samples.Count / 10);

        var trimmed = samples
            .OrderBy(s => s.OverallScore)
            .Skip(trimCount)
            .Take(samples.Count - 2 * trimCount)
            .ToList();

        return new ImageMetrics
        {
            ExposureTime = exposureTime,
            ObjectDistance = workDistance,

            MeanGray = trimmed.Average(s => s.MeanGray),

            ClipRatio = trimmed.Average(s => s.ClipRatio),

            Sharpness = trimmed.Average(s => s.Sharpness),
            Contrast = trimmed.Average(s => s.Contrast),
            ExposureScore = trimmed.Average(s => s.ExposureScore),
            Snr = trimmed.Average(s => s.Snr),
            EdgeStrength = trimmed.Average(s => s.EdgeStrength),
            OverallScore = trimmed.Average(s => s.OverallScore)
        };
    }

    private static ImageMetrics AggregateByMad(
        IList<ImageMetrics> samples,
        long exposureTime,
        double workDistance)
    {
        // For even counts the median is the upper-middle element: four samples take index 2.
        var median = samples.OrderBy(s => s.OverallScore)
                            .ElementAt(samples.Count / 2);

        var deviations = samples
            .Select(s => Math.Abs(s.OverallScore - median.OverallScore))
            .OrderBy(v => v)
            .ToList();

        // MAD is the median of the absolute score deviations from the median sample, taken at the
        // same index.
        var mad = deviations.ElementAt(samples.Count / 2);

        // For scores 50, 50, 50, 60, 90, the median is 50, the deviations are 0, 0, 0, 10, 40 and
        // MAD is 0, so only the three 50s are kept.
        var filtered = samples
            .Where(s => Math.Abs(s.OverallScore - median.OverallScore) <= 2.5 * mad)
            .ToList();

        // If nothing passes the filter, every sample is averaged instead.
        if (filtered.Count == 0)
        {
            filtered = samples.ToList();
        }

        return new ImageMetrics
        {
            ExposureTime = exposureTime,
            ObjectDistance = workDistance,

            MeanGray = filtered.Average(m => m.MeanGray),

            ClipRatio = filtered.Average(m => m.ClipRatio),

            Sharpness = filtered.Average(m => m.Sharpness),
            Contrast = filtered.Average(m => m.Contrast),
            ExposureScore = filtered.Average(m => m.ExposureScore),
            Snr = filtered.Average(m => m.Snr),
            EdgeStrength = filtered.Average(m => m.EdgeStrength),
            OverallScore = filtered.Average(m => m.OverallScore)
        };
    }
}
