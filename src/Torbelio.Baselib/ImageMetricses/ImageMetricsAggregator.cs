using System;
using System.Collections.Generic;
using System.Linq;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.ImageMetricses;

/// <summary>
/// 图像指标聚合
/// </summary>
public static class ImageMetricsAggregator
{
    /// <summary>
    /// 聚合图像指标
    /// </summary>
    /// <param name="samples"></param>
    /// <param name="exposureTime"></param>
    /// <returns></returns>
    public static ImageMetrics Aggregate(IList<ImageMetrics> samples, long exposureTime)
    {
        // 10%中位数裁剪
        var valid = samples
            .OrderBy(m => m.OverallScore)
            .Skip(samples.Count / 10)
            .Take(samples.Count - samples.Count / 10 * 2)
            .ToList();

        // Samples are sorted by OverallScore and the lowest and highest tenth are dropped. With 20
        // samples that skips 2 and keeps 16. Fewer than 10 samples keeps all of them, and an
        // empty list makes Average throw.
        return new ImageMetrics
        {
            ExposureTime = exposureTime,
            Sharpness = valid.Average(m => m.Sharpness),
            Contrast = valid.Average(m => m.Contrast),
            ExposureScore = valid.Average(m => m.ExposureScore),
            Snr = valid.Average(m => m.Snr),
            EdgeStrength = valid.Average(m => m.EdgeStrength),
            OverallScore = valid.Average(m => m.OverallScore)
        };
    }

    /// <summary>
    /// 选择最佳曝光
    /// </summary>
    /// <param name="samples"></param>
    /// <param name="scoreRatio"></param>
    /// <returns></returns>
    public static ImageMetrics? SelectOptimalExposure(
        IList<ImageMetrics> samples,
        double scoreRatio = 0.95)
    {
        // Fewer than three samples gives null rather than a choice, so callers must handle a
        // missing result.
        if (samples.Count < 3)
            return null;

        // The threshold is relative to the best score. A best of 80 with ratio 0.95 admits every
        // sample scoring 76 or more.
        var bestScore = samples.Max(m => m.OverallScore);
        var threshold = bestScore * scoreRatio;

        // Among the near-best samples the shortest exposure wins. First never throws here, because
        // the best sample always meets its own threshold when the ratio is at most 1.
        return
            samples
                .Where(m => m.OverallScore >= threshold)
                .OrderBy(m => m.ExposureTime)
                .First();
    }
}
