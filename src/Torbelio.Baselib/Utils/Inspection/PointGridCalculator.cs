/*
 * Counts rows and columns of a grid of detected points by clustering them along one axis. Each
 * method sorts the points on that axis. A point joins the current cluster when its gap to the
 * cluster's last point is within pitch times ratio, and clusters smaller than the minimum are
 * discarded. The number of surviving clusters gives one dimension. The other is the largest
 * cluster size left after dropping one biggest and one smallest cluster, and it stays 0 when too
 * few clusters survive. The two methods mirror each other with X and Y swapped.
 */
using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Utils.Inspection;

public class PointGridCalculator
{
    public static (int rowCount, int colCount) ComputeGridLayoutRowFirst(List<Point> points, double pitchY, double ratio, int minPointsInRow = 3)
    {
        if (points.Count == 0)
            return (0, 0);

        // 先按 Y 排序
        var sortedPoints = points.OrderBy(p => p.Y).ToList();

        // 垂直方向的容差阈值，基于实际 pitchY
        double yThreshold = pitchY * ratio;

        // 聚类行
        var rows = new List<List<Point>>();
        var currentRow = new List<Point> { sortedPoints[0] };

        for (int i = 1; i < sortedPoints.Count; i++)
        {
            // Compared with the previous point, not the row's first, so gaps chain. With pitchY
            // 100 and ratio 0.3 the threshold is 30, and Y values 0, 20 and 45 form one row
            // although they span 45.
            if (Math.Abs(sortedPoints[i].Y - currentRow.Last().Y) <= yThreshold)
            {
                currentRow.Add(sortedPoints[i]);
            }
            else
            {
                rows.Add(currentRow);
                currentRow = new List<Point> { sortedPoints[i] };
            }
        }
        rows.Add(currentRow);

        // 过滤掉点数过少的结果
        var validRows = rows.Where(r => r.Count >= minPointsInRow).ToList();

        // 计数最终结果
        int rowCount = validRows.Count;

        // Col 数量，排除点数最多和最少的行后取最大点数（避免边界变形带来的偏差）
        int colCount = 0;
        // Needs at least three rows, and at least minPointsInRow, before dropping the largest and
        // smallest, so Max never runs on an empty list.
        if (validRows.Count >= Math.Max(3, minPointsInRow))
        {
            // 分别获取规模最大和最小的行
            var maxRow = validRows.OrderByDescending(row => row.Count).First();
            // Ties go to the earliest row in both orderings, so when all rows have equal size both
            // picks are the same list and only one row ends up removed.
            var minRow = validRows.OrderBy(row => row.Count).First();

            // 从行列表中移除这两行
            validRows.Remove(maxRow);
            // Sizes [10, 12, 12, 11] lose the first 12 and the 10, leaving a column count of 12.
            // rowCount was taken before this removal and still counts all four rows.
            validRows.Remove(minRow);

            colCount = validRows.Max(row => row.Count);
        }
        return (rowCount, colCount);
    }

    public static (int rowCount, int colCount) ComputeGridLayoutColumnFirst(List<Point> points, double pitchX, double ratio, int minPointsInColumn = 3)
    {
        if (points.Count == 0)
            return (0, 0);

        // 第一步是按 X 排序
        var sortedPoints = points.OrderBy(p => p.X).ToList();

        // 水平方向的容差阈值，基于实际 pitchX
        double xThreshold = pitchX * ratio;

        // 聚类列
        var cols = new List<List<Point>>();
        var currentCol = new List<Point> { sortedPoints[0] };

        for (int i = 1; i < sortedPoints.Count; i++)
        {
            if (Math.Abs(sortedPoints[i].X - currentCol.Last().X) <= xThreshold)
            {
                currentCol.Add(sortedPoints[i]);
            }
            else
            {
                cols.Add(currentCol);
                currentCol = new List<Point> { sortedPoints[i] };
            }
        }
        cols.Add(currentCol);

        // 过滤掉点数过少的结果
        var validCols = cols.Where(c => c.Count >= minPointsInColumn).ToList();

        // Counted before the largest and smallest columns are removed below.
        int colCount = validCols.Count;

        // 在列模式下，计算行数
        int rowCount = 0;
        // The guard needs at least three columns, and at least minPointsInColumn, so Max never
        // sees an empty list.
        if (validCols.Count >= Math.Max(3, minPointsInColumn))
        {
            var maxCol = validCols.OrderByDescending(col => col.Count).First();
            // As in the row-first method, equal sizes make both picks the same column, so only one
            // is removed.
            var minCol = validCols.OrderBy(col => col.Count).First();

            validCols.Remove(maxCol);
            validCols.Remove(minCol);

            rowCount = validCols.Max(col => col.Count);
        }
        return (rowCount, colCount);
    }
}
