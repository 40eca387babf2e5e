namespace Torbelio.Baselib.Model.Optics;

/// <summary>
/// 图像度量指标
/// </summary>
public class ImageMetrics
{
    /// <summary>
    /// 图像均值灰度
    /// </summary>
    public double MeanGray { get; set; }

    /// <summary>
    /// 裁剪像素比例（过曝）
    /// </summary>
    public double ClipRatio { get; set; }

    /// <summary>
    /// 对比度（如标准差）
    /// </summary>
    public double Contrast { get; set; }

    /// <summary>
    /// 清晰度（如拉普拉斯方差）
    /// </summary>
    public double Sharpness { get; set; }

    /// <summary>
    /// 边缘强度（梯度平均值）
    /// </summary>
    public double EdgeStrength { get; set; }

    /// <summary>
    /// 信噪比（均值除标准差）
    /// </summary>
    public double Snr { get; set; }

    /// <summary>
    /// 基于曝光的得分（0–100）
    /// </summary>
    public double ExposureScore { get; set; }

    /// <summary>
    /// 综合得分（0–100）
    /// </summary>
    public double OverallScore { get; set; }

    /// <summary>
    /// 相机曝光时间
    /// </summary>
    public long ExposureTime { get; set; }

    /// <summary>
    /// 物距
    /// </summary>
    public double ObjectDistance { get; set; }

    /// <summary>
    /// 目标亮度均值
    /// </summary>
    public double TargetMean { get; set; }

    /// <summary>
    /// 复制图像度量
    /// </summary>
    /// <returns>度量副本</returns>
    public ImageMetrics Clone() => (ImageMetrics)MemberwiseClone();
}
