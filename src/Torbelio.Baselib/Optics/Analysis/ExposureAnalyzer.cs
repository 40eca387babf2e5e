/*
 * Scores exposure from 0 to 1: half from mean gray's closeness to the target, 0.3 from clipping,
 * 0.2 from SNR.
 */
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Optics.Analysis;

public class ExposureAnalyzer(double targetMean = 120) : IMetricScorer
{
    public double Score(ImageMetrics m)
    {
        // A mean of 60 against a target of 120 scores 0.5; any deviation of at least the target
        // scores 0.
        var meanScore = 1 - Math.Min(Math.Abs(m.MeanGray - _targetMean) / _targetMean, 1);
        // A clip ratio of 0.2 or more scores 0.
        var clipScore = Math.Clamp(1 - m.ClipRatio * 5, 0, 1);
        var snrScore = Math.Clamp(m.Snr / 30, 0, 1);
        return (0.5 * meanScore) + (0.3 * clipScore) + (0.2 * snrScore);
    }

    private readonly double _targetMean = targetMean;
}
