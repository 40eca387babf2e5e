/*
 * Estimates the two spacings of a staggered circle grid from detected circle centers, and turns
 * spacings plus a tray size into row and column counts. ComputePitch compares every unordered pair
 * of centers once. It keeps the vertical gap of pairs lying almost in one column and the full
 * distance of pairs at a slanted angle. Each list is reduced with Median, and the second value is
 * then checked against the first.
 */
using OpenCvSharp;
using SixLabors.ImageSharp;
using Point = SixLabors.ImageSharp.Point;

namespace Torbelio.Baselib.Utils.Images;

public class HoneycombHelper
{

    public static (int pitchX, int pitchY) ComputePitch(List<Point> circles, int defaultPitch, double toleranceX = 0.2)
    {
        // Fewer than four centers gives (0, 0).
        if (circles.Count < 4)
            return (0, 0);
        var centers = circles.Select(p => new Point2d(p.X, p.Y)).ToList();
        // The tolerance never goes below 0.2 of defaultPitch. With defaultPitch 100 this gives
        // xTol 20, a same-column window of 70 to 280 and a slanted window of 60 to 240.
        double xTol = defaultPitch * Math.Max(toleranceX, 0.2);
        var minDistance = defaultPitch * 0.7;
        var maxDistance = defaultPitch * 2.8;

        var xPitches = new List<double>();
        var yPitches = new List<double>();

        for (var i = 0; i < centers.Count; i++)
        {
            for (var j = i + 1; j < centers.Count; j++)
            {
                var dx = Math.Abs(centers[i].X - centers[j].X);
                var dy = Math.Abs(centers[i].Y - centers[j].Y);
                var distance = Math.Sqrt(dx * dx + dy * dy);
                // dx and dy are non-negative, so the angle falls between 0 and 90 degrees.
                var angle = (Math.Atan2(dy, dx) * 180 / Math.PI + 360) % 360;

                // 同列相邻判断
                if (dx < xTol && distance > minDistance && distance < maxDistance)
                {
                    // Stores the vertical gap, not the distance; the same pair may also enter
                    // yPitches below.
                    xPitches.Add(dy);
                }

                // Y 轴间距判断（60°, 120° 或类似角度）
                var isRotatedNeighbor = Math.Abs(angle - 60) <= 25 || Math.Abs(angle - 120) <= 25 ||
                                        Math.Abs(angle - 240) <= 25 || Math.Abs(angle - 300) <= 25;

                // 严格的过滤，防止更细密的孔被误认为是对角线相邻的孔
                if (isRotatedNeighbor && distance > defaultPitch * 0.6 && distance < defaultPitch * 2.4)
                {
                    yPitches.Add(distance);
                }
            }
        }
        var pitchX = xPitches.Count > 0 ? Median(xPitches) : 0;
        var pitchY = yPitches.Count > 0 ? Median(yPitches) : 0;
        // Without slanted pairs the fallback is pitchX * 0.866 * 1.732, about 1.5 * pitchX, so
        // pitchX 100 gives 150.
        var pitchYRaw = pitchY > 0 ? pitchY * Math.Sqrt(3) : pitchX * Math.Sqrt(3) / 2 * 1.732;

        // Returns early when either median is missing; both missing gives (0, 0).
        if (!(pitchX > 0) || !(pitchY > 0))
            return ((int)pitchX, (int)pitchYRaw);

        // 检查 Y 轴比例，避免出现 Y 轴发散的稀疏局部异常值
        var expectedYPitch = pitchX * Math.Sqrt(3) / 2;
        // With pitchX 100 the expected value is 86.6. A slanted median of 130 deviates by 0.50,
        // over 0.4, so the result becomes (100, 86). A median of 100 deviates by 0.15 and keeps
        // 100 * sqrt(3), returned as 173.
        if (Math.Abs(pitchY / expectedYPitch - 1) > 0.4)
            pitchYRaw = pitchX * 0.866;

        return ((int)pitchX, (int)pitchYRaw);
    }

    public static (int rows, int cols) ComputeGridSize(double trayInnerWidth, double trayInnerHeight, double colPitch, double rowPitch)
    {
        // Counts include both ends: height 450 and pitch 100 give 5 rows. A pitch of zero or below
        // gives 0.
        var numRows = rowPitch > 0 ? (int)Math.Floor(trayInnerHeight / rowPitch) + 1 : 0;
        var numCols = colPitch > 0 ? (int)Math.Floor(trayInnerWidth / colPitch) + 1 : 0;
        return (numRows, numCols);
    }

    private static double Median(List<double> values)
    {
        if (values.Count == 0)
            return 0;

        // Sorts a copy; [3, 1, 4, 2] averages the middle pair to 2.5.
        var sorted = values.OrderBy(x => x).ToList();
        var n = sorted.Count;
        return n % 2 == 1
            ? sorted[n / 2]
            : (sorted[n / 2 - 1] + sorted[n / 2]) / 2.0;
    }
}
