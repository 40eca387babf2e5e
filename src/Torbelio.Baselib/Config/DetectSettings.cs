namespace Torbelio.Baselib.Config;

/// <summary>
/// 检测参数配置
/// </summary>
public class DetectSettings
{
    /// <summary>
    /// 在指定行中查找模式时，最小允许连续点的数量。若某行连续点数极少，则不予响应
    /// </summary>
    public int MinPointsInColumn { get; set; }

    /// <summary>
    /// 在指定列中查找模式时，最小允许连续点的数量。若某列连续点数极少，则不予响应
    /// </summary>
    public int MinPointsInRow { get; set; }

    /// <summary>
    /// 允许半径偏移占比，范围为0~1。超出范围时不响应结果
    /// </summary>
    public double CircleTolerance { get; set; } = 0.05;

    /// <summary>
    /// 位置偏离基准坐标的横向容差百分比容差为基准坐标的5%，即 (1 + 0.05)倍
    /// </summary>
    public double XTolerance { get; set; } = 0.05;

    /// <summary>
    /// 位置偏离基准坐标的纵向容差百分比容差为基准坐标的5%，即 (1 + 0.05)倍
    /// </summary>
    public double YTolerance { get; set; } = 0.05;

    /// <summary>
    /// 定义认为属于颗粒信息内的灰度（像素值）的阈值。超过此阈值的像素视为颗粒点或颗粒轮廓
    /// </summary>
    public double DotThreshold { get; set; } = 10;

    /// <summary>
    /// 定义认为属于定位点信息内的灰度（像素值）的阈值。超过此阈值的像素视为定位标志点的一部分
    /// </summary>
    public double LineThreshold { get; set; } = 30;

    /// <summary>
    /// 定义可以忽略的微小缺陷最大的尺寸的列表，大于此尺寸的缺陷不应被视为噪声
    /// </summary>
    public int IgnoredTinyDefectMax { get; set; } = 3;

    /// <summary>
    /// 图像宽度
    /// </summary>
    public int ImageWidth { get; set; }

    /// <summary>
    /// 图像高度
    /// </summary>
    public int ImageHeight { get; set; }

    /// <summary>
    /// 孔径信息
    /// </summary>
    public double Diameter { get; set; }
}
