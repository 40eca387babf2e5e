/*
 * Blends normalized sharpness and edge strength into one score, weighted 0.65 and 0.35.
 */
namespace Torbelio.Baselib.Optics.Analysis
{
    public class ObjectDistanceAnalyzer : IMetricScorer
    {
        public double Score(Model.Optics.ImageMetrics m)
        {
            return  0.65 * Normalize(m.Sharpness)
                  + 0.35 * Normalize(m.EdgeStrength);
        }

        /// <summary>
        /// Computes v/(v+1): 0 gives 0, 1 gives 0.5 and 3 gives 0.75; non-negative values stay
        /// below 1.
        /// </summary>
        private static double Normalize(double v)
        {
            return v / (v + 1.0);
        }
    }
}
