/*
 * Combines repeated image quality measurements into one averaged result, and picks an exposure
 * setting from a sweep. Aggregate ranks samples by OverallScore and drops outliers, by trimming
 * for seven or more samples or by median absolute deviation for fewer. It then averages each
 * metric over the kept samples; exposure time and object distance come from the caller.
 */
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Optics.Aggregator;

public static class ImageMetricsAggregator
{
    /// <summary>
    /// 对多个图像质量指标进行聚合处理
    /// 根据样本数量自动选择不同的聚合策略：
    /// - 样本数量≥7：采用截尾均值法（去除异常值后取平均）
    /// - 样本数量&lt;7：使用中位数绝对偏差法（MAD）进行异常值剔除后取平均
    /// </summary>
    /// <param name="samples">待聚合的图像质量指标列表</param>
    /// <param name="exposureTime">写入结果的曝光时间</param>
    /// <param name="objectDistance">写入结果的物距</param>
    /// <returns>聚合后的图像质量指标对象</returns>
    public static ImageMetrics? Aggregate(IList<ImageMetrics> samples, long exposureTime, double objectDistance)
    {
        // An empty list takes the MAD path, where ElementAt(0) throws, so this never returns null.
        if (samples.Count >= 7)
        {
            return AggregateByTrimmedMean(samples, exposureTime, objectDistance);
        }
        return AggregateByMad(samples, exposureTime, objectDistance);
    }

    /// <summary>
    /// 从图像指标样本列表中选择最优曝光参数
    /// 根据OverallScore指标，选择在最高分乘以评分比例阈值以上的最短曝光时间对应的样本作为最优曝光参数
    /// </summary>
    /// <param name="samples">图像指标样本列表，每个样本包含曝光时间及图像质量评分</param>
    /// <param name="scoreRatio">评分比例阈值，默认0.95</param>
    /// <returns>返回选择出的最优曝光参数对应的图像指标对象，如果样本数少于3则返回null</returns>
    /// <summary>
    /// 该方法首先计算样本中最高OverallScore分数，然后根据默认95%的阈值筛选高质量样本，
    /// 最终从中选择曝光时间最短的样本作为最优解。这种策略旨在平衡图像质量和生产效率，确保在高质量的前提下尽可能缩短曝光时间。
    /// </summary>
    public static ImageMetrics? SelectOptimalExposure(IList<ImageMetrics> samples, double scoreRatio = 0.95)
    {
        if (samples.Count < 3)
        {
            return null;
        }

        var maxScore = samples.Max(m => m.OverallScore);
        // Example: a top score of 0.80 and ratio 0.95 give threshold 0.76; samples scoring 0.78 at
        // 5000 and 0.80 at 8000 select the 5000 one.
        var threshold = maxScore * scoreRatio;

        // With non-negative scores and a ratio of at most 1 the top sample always passes, so First
        // has a candidate; OrderBy is stable, so equal exposure times keep list order.
        return samples
            .Where(m => m.OverallScore >= threshold)
            .OrderBy(m => m.ExposureTime)
            .First();
    }

    private static ImageMetrics AggregateByTrimmedMean(IList<ImageMetrics> samples, long exposureTime, double objectDistance)
    {
        // Trims at least one sample from each end: 7 samples keep the middle 5, and 25 samples
        // trim 2 per end and keep 21.
        var trimCount = Math.Max(1, samples.Count / 10);
        // Ranking uses OverallScore only; the other metrics are averaged from whichever samples
        // survive that ranking.
        var ordered = samples.OrderBy(m => m.OverallScore).Skip(trimCount)
            .Take(samples.Count - 2 * trimCount).ToList();

        return new ImageMetrics
        {
            ExposureTime = exposureTime,
            ObjectDistance = objectDistance,
            MeanGray = ordered.Average(m => m.MeanGray),
            ClipRatio = ordered.Average(m => m.ClipRatio),
            Sharpness = ordered.Average(m => m.Sharpness),
            Contrast = ordered.Average(m => m.Contrast),
            ExposureScore = ordered.Average(m => m.ExposureScore),
            Snr = ordered.Average(m => m.Snr),
            EdgeStrength = ordered.Average(m => m.EdgeStrength),
            OverallScore = ordered.Average(m => m.OverallScore)
        };
    }

    private static ImageMetrics AggregateByMad(IList<ImageMetrics> samples, long exposureTime, double objectDistance)
    {
        // For an even count this takes the upper of the two middle values, e.g. index 2 of 4.
        var median = samples.OrderBy(s => s.OverallScore).ElementAt(samples.Count / 2);
        var mad = samples.Select(s => Math.Abs(s.OverallScore - median.OverallScore)).OrderBy(v => v)
            .ElementAt(samples.Count / 2);

        // The median sample always passes because its deviation is 0; when mad is 0, only samples
        // equal to the median score remain.
        var filtered = samples.Where(s => Math.Abs(s.OverallScore - median.OverallScore) <= 2.5 * mad).ToList();
        if (filtered.Count == 0)
        {
            filtered = samples.ToList();
        }

        return new ImageMetrics
        {
            ExposureTime = exposureTime,
            ObjectDistance = objectDistance,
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
