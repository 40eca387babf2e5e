namespace Torbelio.Baselib.Utils.Inspection;

/// <summary>
/// 目标检测工具类（针对 YOLO X 框检测结果）
/// 包含：离群点检测
/// </summary>
public class DetectionUtils
{
    /// <summary>
    /// 使用 3σ 原则（正态分布）检测离群点（异常值）
    /// 用于剔除检测框大小、坐标异常的目标
    /// </summary>
    /// <param name="arr">数值集合（如宽度/长度）</param>
    /// <param name="sigma">统计倍数：默认 3 距离标准倍差值</param>
    /// <returns>所有离群点的索引（在原集合中的位置）</returns>
    public static List<int> GetOutlierIndicesBySigma(List<int> arr, double sigma = 3)
    {
        // 空集合直接返回
        if (arr.Count == 0)
            return new List<int>();


        // 1. 计算平均值
        var mean = arr.Average();
        // 2. 计算标准差
        var standardDeviation = Math.Sqrt(arr.Average(x => (x - mean) * (x - mean)));
        // 3. 计算 3σ 范围
        var range = sigma * standardDeviation;


        var outlierIndices = new List<int>();
        for (var i = 0; i < arr.Count; i++)
        {
            var diff = Math.Abs(arr[i] - mean);
            // When all values are equal the range is 0 and nothing is flagged, since diff is also
            // 0.
            if (diff > range)
                outlierIndices.Add(i);
        }


        return outlierIndices;
    }
}
