using Torbelio.Baselib.Enums.Optics;
using System;
using System.Runtime.CompilerServices;

namespace Torbelio.Baselib.Model.Devices;

public class CameraDevice : DeviceBase, Camera.IBaseDeviceInfo
{
    /// <summary>
    /// GigE设备IP地址
    /// </summary>
    public string? IpAddress;
    /// <summary>
    /// GigE设备子网掩码
    /// </summary>
    public string? SubnetMask;
    /// <summary>
    /// GigE设备默认网关
    /// </summary>
    public string? Gateway;
    /// <summary>
    /// 是否工业相机
    /// </summary>
    public bool IsIndustrial { get; set; } = true;
    /// <summary>
    /// 传感器类型：CCD，IMX，GSPRINT….
    /// </summary>
    public string SensorType { get; set; } = string.Empty;
    /// <summary>
    /// 传感器模型：IMX汇菱的芯片型号
    /// </summary>
    public string SensorModel { get; set; } = string.Empty;
    /// <summary>
    /// 感光元件宽：单位：mm；
    /// </summary>
    public double SensorWidth { get; set; }

    /// <summary>
    /// 感光元件高：单位：mm；
    /// </summary>
    public double SensorHeight { get; set; }

    /// <summary>
    /// 分辨率宽：单位：像素；
    /// </summary>
    public int ResolutionWidth { get; set; }
    /// <summary>
    /// 分辨率高：单位：像素；
    /// </summary>
    public int ResolutionHeight { get; set; }
    /// <summary>
    /// 取像策略：Surface,OneByOne<br/>
    /// 如果有多个同时获取，Surface需设置PtpSyn;
    /// </summary>
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;
    /// <summary>
    /// 快门方式：
    /// </summary>
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;
    /// <summary>
    /// 检测目标尺寸：单位：um
    /// </summary>
    public double TargetSize { get; set; }
    /// <summary>
    /// 采集帧率：单位：fps
    /// </summary>
    public double MaxFrameRate { get; set; }
    /// <summary>
    /// 动态范围（Dynamic range）：单位：DB；传感器能有效区分多少亮度差别，以及区分的层次，差值越大，可辨别范围约大
    /// </summary>
    public double DynamicRange { get; set; }
    /// <summary>
    /// 信噪比（signal-to-noise ratio）：单位：dB；信喿比：所监测到的信号比噪音的比值越高越好。图像上主要表现为画面干净程度 工业相机需要保证较高的信噪比
    /// </summary>
    public double SignalToNoiseRatio { get; set; }
    /// <summary>
    /// 增益（Gain): 模拟低位(1倍增益数据加上0)，用于对采集器内部采集图像时的亮度（数据）之进行调节，调节负方向或正方士,都会对图像质量(噪音大小)造成一定的影响，一般调节量不宜过大三1dB大概是1倍数字增益，实际使用忽略单位。
    /// </summary>
    public double Gain { get; set; }
    /// <summary>
    /// 曝光时间（Exposure Time）：单位us。曝光时间越短，一个单位时间采集到的图像越多，但照度均匀性越差
    /// </summary>
    public long ExposureTime { get; set; }
    /// <summary>
    /// 曝光自动模式：Off,Once,Continuous
    /// </summary>
    public ExposureAutoMode ExposureAutoMode { get; set; } = ExposureAutoMode.Off;
    /// <summary>
    /// 功耗：单位：W
    /// </summary>
    public double PowerConsumption { get; set; }

    /// <summary>
    /// 触发方式：0 connector 1 soft 2 PWM,Line0,Line1,Line2,Line3,Line4,Line5,Line6,Line7,Line8+;
    /// </summary>
    public TriggerSource TriggerSource { get; set; } = TriggerSource.Line0;
    /// <summary>
    /// 图像格式：Mono8
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;
    /// <summary>
    /// 拜尔排列Bayer GB 0黑白成像 1彩色成像GB
    /// </summary>
    public ImagingMode ImagingMode { get; set; } = ImagingMode.Monochrome;
    /// <summary>
    /// 接口类型：GigE,CameraLink,USB3Vision etc;
    /// </summary>
    public TransportLayerType TransportLayerType { get; set; } = TransportLayerType.GigE;
    /// <summary>
    /// 线阵时，图像节数；<br/>
    /// 1：Single stitching<br/>
    /// 3：Triple stitching<br/>
    /// 5：5×4 or 5×5 stitching
    /// </summary>
    public int ImageNodeNumber { get; set; } = 3;
    /// <summary>
    /// 接口类型：
    /// </summary>
    public string DataInterface = string.Empty;
    /// <summary>
    /// 镜头接口：C,CS,F,EF,EF-S,RF,RF-S
    /// </summary>
    public LensMountType LensMount { get; set; } = LensMountType.CMount;
    /// <summary>
    /// 体积外形尺寸：size
    /// </summary>
    public string FormFactor { get; set; } = string.Empty;
    /// <summary>
    /// 品牌
    /// </summary>
    public CameraBrand Brand { get; set; } = CameraBrand.Hikrobot;

    /// <summary>
    /// Identity and camera fields are listed here; the shared device fields come from
    /// CopyBaseProperties, so a field added to CameraDevice must also be added to this list.
    /// </summary>
    public override CameraDevice Clone()
    {
        // IpAddress, SubnetMask, Gateway and DataInterface are public fields, not properties, yet
        // are still copied; string values are shared references, which is harmless since strings
        // are immutable.
        var clone = new CameraDevice
        {
            SerialNumber = this.SerialNumber,
            Name = this.Name,
            IsIndustrial = this.IsIndustrial,

            SensorWidth = this.SensorWidth,
            SensorHeight = this.SensorHeight,
            ResolutionWidth = this.ResolutionWidth,
            ResolutionHeight = this.ResolutionHeight,
            SensorType = this.SensorType,
            SensorModel = this.SensorModel,
            TargetSize = this.TargetSize,
            MaxFrameRate = this.MaxFrameRate,
            DynamicRange = this.DynamicRange,
            SignalToNoiseRatio = this.SignalToNoiseRatio,
            Gain = this.Gain,
            ExposureTime = this.ExposureTime,
            GrabStrategy = this.GrabStrategy,
            ShutterMode = this.ShutterMode,
            ExposureAutoMode = this.ExposureAutoMode,
            ImagingMode = this.ImagingMode,
            TriggerSource = this.TriggerSource,
            PixelType = this.PixelType,
            TransportLayerType = this.TransportLayerType,
            ImageNodeNumber = this.ImageNodeNumber,
            DataInterface = this.DataInterface,
            LensMount = this.LensMount,
            FormFactor = this.FormFactor,
            PowerConsumption = this.PowerConsumption,
            Brand = this.Brand,

            IpAddress = this.IpAddress,
            SubnetMask = this.SubnetMask,
            Gateway = this.Gateway
        };
        CopyBaseProperties(clone);
        return clone;
    }
}
