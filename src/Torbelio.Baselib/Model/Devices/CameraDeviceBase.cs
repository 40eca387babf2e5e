using System.Diagnostics.CodeAnalysis;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Devices;

/// <summary>
/// Camera device model that extends the shared device fields with sensor, acquisition, trigger,
/// lens mount and network settings. The defaults describe a monochrome GigE global-shutter camera
/// triggered on Line0, with 3 image buffer nodes.
/// </summary>
public class CameraDeviceBase : DeviceBase
{
    /// <summary>
    /// 是否为工业相机
    /// </summary>
    public bool IsIndustrial { get; set; } = true;

    /// <summary>
    /// 传感器类型
    /// </summary>
    public string SensorType { get; set; } = string.Empty;

    /// <summary>
    /// 传感器型号
    /// </summary>
    public string SensorModel { get; set; } = string.Empty;

    /// <summary>
    /// 传感器宽度
    /// </summary>
    public double SensorWidth { get; set; }

    /// <summary>
    /// 传感器高度
    /// </summary>
    public double SensorHeight { get; set; }

    /// <summary>
    /// 分辨率宽度
    /// </summary>
    public int ResolutionWidth { get; set; }

    /// <summary>
    /// 分辨率高度
    /// </summary>
    public int ResolutionHeight { get; set; }

    /// <summary>
    /// 靶面尺寸
    /// </summary>
    public double TargetSize { get; set; }

    /// <summary>
    /// 最大帧率
    /// </summary>
    public double MaxFrameRate { get; set; }

    /// <summary>
    /// 动态范围
    /// </summary>
    public double DynamicRange { get; set; }

    /// <summary>
    /// 信噪比
    /// </summary>
    public double SignalToNoiseRatio { get; set; }

    /// <summary>
    /// 增益
    /// </summary>
    public double Gain { get; set; }

    /// <summary>
    /// 抓图策略
    /// </summary>
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;

    /// <summary>
    /// 快门模式
    /// </summary>
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;

    /// <summary>
    /// 曝光时间（单位：微秒）
    /// 相机的曝光时间，决定了光线照射传感器的积分时间，直接影响图像亮度和运动模糊。
    /// </summary>
    public long ExposureTime { get; set; }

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
    /// 图像格式
    /// 像素格式是表示图像的颜色信息以及像素之间的关系。此节点可用于设置和读取像素格式信息。
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;

    /// <summary>
    /// 传输层协议
    /// </summary>
    public TransportLayerType TransportLayerType { get; set; } = TransportLayerType.GigE;

    /// <summary>
    /// 图像缓存节点数
    /// </summary>
    public int ImageNodeNumber { get; set; } = 3;

    /// <summary>
    /// 数据接口
    /// </summary>
    public string DataInterface = string.Empty;

    /// <summary>
    /// 功耗
    /// </summary>
    public double PowerConsumption { get; set; }

    /// <summary>
    /// 镜头接口
    /// </summary>
    public LensMountType LensMount { get; set; } = LensMountType.CMount;

    /// <summary>
    /// 形态
    /// </summary>
    public string FormFactor { get; set; } = string.Empty;

    /// <summary>
    /// 品牌
    /// </summary>
    public CameraBrand Brand { get; set; } = CameraBrand.Hikrobot;

    /// <inheritdoc />
    public override CameraDeviceBase Clone()
    {
        var clone = new CameraDeviceBase
        {
            // 基类属性
            SerialNumber = SerialNumber,
            Name = Name,
            IsIndustrial = IsIndustrial,
            // 工业相机特有属性
            SensorWidth = SensorWidth,
            SensorHeight = SensorHeight,
            ResolutionWidth = ResolutionWidth,
            ResolutionHeight = ResolutionHeight,
            SensorType = SensorType,
            SensorModel = SensorModel,
            TargetSize = TargetSize,
            MaxFrameRate = MaxFrameRate,
            DynamicRange = DynamicRange,
            SignalToNoiseRatio = SignalToNoiseRatio,
            Gain = Gain,
            ExposureTime = ExposureTime,
            GrabStrategy = GrabStrategy,
            ShutterMode = ShutterMode,
            ExposureAutoMode = ExposureAutoMode,
            ImagingMode = ImagingMode,
            TriggerSource = TriggerSource,
            PixelType = PixelType,
            TransportLayerType = TransportLayerType,
            ImageNodeNumber = ImageNodeNumber,
            DataInterface = DataInterface,
            LensMount = LensMount,
            FormFactor = FormFactor,
            // 物理属性
            PowerConsumption = PowerConsumption,
            // 其他工业相机属性
            Brand = Brand,
            IpAddress = IpAddress,
            SubnetMask = SubnetMask,
            Gateway = Gateway
        };
        CopyBaseProperties(clone);
        return clone;
    }

    /// <summary>
    /// IP 地址
    /// </summary>
    public string? IpAddress;

    /// <summary>
    /// 子网掩码
    /// </summary>
    public string? SubnetMask;

    /// <summary>
    /// 网关
    /// </summary>
    public string? Gateway;
}
