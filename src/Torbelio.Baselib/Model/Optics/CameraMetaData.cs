namespace Torbelio.Baselib.Model.Optics;

/// <summary>
/// 相机元数据
/// </summary>
public class CameraMetaData
{
    /// <summary>
    /// 相机厂商
    /// </summary>
    public string CameraBrand { get; set; } = string.Empty;

    /// <summary>
    /// 相机型号
    /// </summary>
    public string CameraModel { get; set; } = string.Empty;

    /// <summary>
    /// 捕获时间
    /// </summary>
    public DateTime CaptureDate { get; set; } = DateTime.Now;

    /// <summary>
    /// 曝光时间
    /// </summary>
    public double ExposureTime { get; set; }

    /// <summary>
    /// 焦距
    /// </summary>
    public double FocalLength { get; set; }

    /// <summary>
    /// ISO
    /// </summary>
    public int Iso { get; set; }

    /// <summary>
    /// 光圈值
    /// </summary>
    public int Aperture { get; set; }

    /// <summary>
    /// 物距
    /// </summary>
    public double ObjectDistance { get; set; }

    /// <summary>
    /// 曝光补偿
    /// </summary>
    public double? ExposureCompensation { get; set; }

    /// <summary>
    /// 镜头厂商
    /// </summary>
    public string LensBrand { get; set; } = string.Empty;

    /// <summary>
    /// 镜头型号
    /// </summary>
    public string LensModel { get; set; } = string.Empty;

    /// <summary>
    /// 相机序列号
    /// </summary>
    public string CameraSn { get; set; } = string.Empty;

    /// <summary>
    /// 镜头序列号
    /// </summary>
    public string LensSn { get; set; } = string.Empty;
}
