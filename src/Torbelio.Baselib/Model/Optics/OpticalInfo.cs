using Torbelio.Baselib.Enums.Optics;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Torbelio.Baselib.Model.Optics;

/// <summary>
/// 光校数据模型类
/// </summary>
public class OpticalInfo
{
    /// <summary>
    /// 相机序列号
    /// </summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// 相机名称
    /// </summary>
    public string? CameraName { get; set; }

    /// <summary>
    /// 相机ID
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    /// 传输层类型
    /// </summary>
    public TransportLayerType TransportLayerType { get; set; } = TransportLayerType.GigE;

    /// <summary>
    /// 曝光时间
    /// </summary>
    public long ExposureTime { get; set; } = 8000;

    /// <summary>
    /// 增益
    /// </summary>
    public double Gain { get; set; } = 9;

    /// <summary>
    /// 是否开启硬件触发
    /// </summary>
    public TriggerMode TriggerMode { get; set; } = TriggerMode.On;

    /// <summary>
    /// 硬件触发过滤时间
    /// </summary>
    public int TriggerFilter { get; set; } = 0;

    /// <summary>
    /// 硬件触发延时时间
    /// </summary>
    public int TriggerDelay { get; set; } = 0;

    /// <summary>
    /// 图像抓取策略
    /// </summary>
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;

    /// <summary>
    /// 快门模式
    /// </summary>
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;

    /// <summary>
    /// 曝光模式
    /// </summary>
    public ExposureAutoMode ExposureAutoMode { get; set; } = ExposureAutoMode.Off;

    /// <summary>
    /// 成像模式
    /// </summary>
    public ImagingMode ImagingMode { get; set; } = ImagingMode.Monochrome;

    /// <summary>
    /// 触发源
    /// </summary>
    public TriggerSource TriggerSource { get; set; } = TriggerSource.Line0;

    /// <summary>
    /// 触发极性
    /// </summary>
    public TriggerPolarity TriggerPolarity { get; set; } = TriggerPolarity.RisingEdge;

    /// <summary>
    /// 采集帧率
    /// </summary>
    public double AcquisitionFrameRate { get; set; }

    /// <summary>
    /// 像素格式
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;

    /// <summary>
    /// 采集模式
    /// </summary>
    public AcquisitionMode AcquisitionMode { get; set; } = AcquisitionMode.Continuous;

    /// <summary>
    /// 图像信噪比
    /// </summary>
    public double Snr { get; set; }

    /// <summary>
    /// 图像包大小
    /// </summary>
    public int PackageSize { get; set; }

    /// <summary>
    /// 心跳超时时间
    /// </summary>
    public int HeartbeatTimeout { get; set; }

    /// <summary>
    /// 图像宽度
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// 图像高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// 图像输出队列大小
    /// </summary>
    public int OutputQueueSize { get; set; }

    /// <summary>
    /// 图像对比度
    /// </summary>
    public double Contrast { get; set; }

    /// <summary>
    /// 图像锐度
    /// </summary>
    public double Sharpness { get; set; }

    /// <summary>
    /// 图像均匀度
    /// </summary>
    public double Uniformity { get; set; }

    /// <summary>
    /// 图像亮度均值
    /// </summary>
    public double Brightness { get; set; }

    /// <summary>
    /// The limit of 32 and [Required] only take effect where DataAnnotations validation or EF Core
    /// mapping reads them.
    /// </summary>
    [Required]
    [StringLength(32)]
    public string LensName { get; set; } = string.Empty;

    /// <summary>
    /// 焦距
    /// </summary>
    public double FocalLength { get; set; } = 16;

    /// <summary>
    /// 光圈值
    /// </summary>
    public double Aperture { get; set; } = 2.8;

    /// <summary>
    /// 物距
    /// </summary>
    public double ObjectDistance { get; set; } = 100;

    /// <summary>
    /// [Required] accepts the default empty string under EF Core but fails in DataAnnotations
    /// validation, which rejects empty strings by default.
    /// </summary>
    [Required]
    [StringLength(32)]
    public string LightName { get; set; } = string.Empty;

    /// <summary>
    /// 光源强度
    /// </summary>
    public double Intensity { get; set; } = 50;

    /// <summary>
    /// 光源色温
    /// </summary>
    public int ColorTemperature { get; set; } = 5500;

    /// <summary>
    /// 根据属性名设置值（反射赋值）
    /// </summary>
    /// <param name="key">属性名</param>
    /// <param name="value">属性值</param>
    public void Set<T>(string key, T value)
    {
        // This follows the same rules as CameraRecipe.Set: an unknown or read-only name is
        // ignored, and a value of the wrong type throws.
        PropertyInfo? property = GetType().GetProperty(key);
        if (property?.CanWrite == true)
        {
            property.SetValue(this, value);
        }
    }
}
