/*
 * A contract for turning an ImageMetrics value into one double score.
 */
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Optics.Analysis
{
    public interface IMetricScorer
    {
        double Score(ImageMetrics metrics);
    }
}
