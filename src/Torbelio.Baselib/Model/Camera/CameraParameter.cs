using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

/// <summary>
/// 相机参数配置单
/// </summary>
public class CameraParameter
{
    /// <summary>
    /// 相机ID，用于指示产品的三站共有6个相机 1/2/3/4/5/6
    /// </summary>
    public int CameraId { get; set; }
    
    /// <summary>
    /// 相机备注名
    /// </summary>
    [Required]
    [StringLength(32)]
    public string CameraName { get; set; }

    /// <summary>
    /// 相机序列号
    /// </summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// 传输模式
    /// </summary>
    public TransportLayerType TransportLayerType = TransportLayerType.GigE;

    /// <summary>
    /// 曝光时间（单位：us）
    /// </summary>
    public long ExposureTime { get; set; } = 8000;

    /// <summary>
    /// 增益
    /// </summary>
    public double Gain { get; set; } = 9;

    /// <summary>
    /// 硬触发类型
    /// </summary>
    public TriggerMode TriggerMode { get; set; } = TriggerMode.On;

    /// <summary>
    /// 抓图策略
    /// </summary>
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;

    /// <summary>
    /// 快门模式
    /// </summary>
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;

    /// <summary>
    /// 目标灰度值
    /// </summary>
    public double TargetMean { get; set; }

    /// <summary>
    /// 曝光自动模式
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
    /// 图像格式
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;

    /// <summary>
    /// 采集帧率
    /// </summary>
    public double AcquisitionFrameRate { get; set; }

    /// <summary>
    /// 采集方式
    /// </summary>
    public AcquisitionMode AcquisitionMode { get; set; } = AcquisitionMode.Continuous;

    /// <summary>
    /// 信噪比
    /// </summary>
    public double Snr { get; set; }

    /// <summary>
    /// 网络包大小
    /// </summary>
    public int PackageSize { get; set; }

    /// <summary>
    /// 网络心跳超时时间
    /// </summary>
    public int HeartbeatTimeout { get; set; }

    /// <summary>
    /// 网络触发滤波
    /// </summary>
    public int TriggerFilter { get; set; }

    /// <summary>
    /// 网络触发延迟时间
    /// </summary>
    public int TriggerDelay { get; set; }

    /// <summary>
    /// 输出队列长度
    /// </summary>
    public int OutputQueueSize { get; set; }
    
    /// <summary>
    /// ROI 宽度
    /// </summary>
    public int Width { get; set;}

    /// <summary>
    /// ROI 高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// 设置相机属性值（通过反射）
    /// </summary>
    /// <param name="key">属性名称</param>
    /// <param name="value">要设置的值</param>
    public void Set<T>(string key, T value)
    {
        // Looks up public instance properties by exact, case-sensitive name. Public fields such as
        // TransportLayerType are not properties and are skipped without any error.
        PropertyInfo? prop = GetType().GetProperty(key);
        if (prop != null && prop.CanWrite)
        {
            // An unknown or read-only key is ignored. A value whose type cannot be assigned to the
            // property makes SetValue throw.
            prop.SetValue(this, value);
        }
    }
}
