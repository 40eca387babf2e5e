/*
 * Holds one camera model's hardware specs, its acquisition defaults and the serial numbers of its
 * installed units, as a mutable settings object that is read from and written to JSON. Validate
 * checks the values from top to bottom and throws InvalidOperationException at the first bad one.
 * For HeartbeatTimeout and MaxOpenTime it pulls the value back into range instead of throwing.
 * GetDefaultRecipe turns the nominal exposure and gain into a starting CameraRecipe. Clone gives a
 * copy with its own CameraSns dictionary, so a caller can edit and validate without touching the
 * shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.RecipeInfo;

namespace Torbelio.Baselib.Config.Optics;

public class CameraSettings
{
    public TransportLayerType TransportLayerType { get; set; } = TransportLayerType.GigE;

    /// <summary>
    /// 相机型号
    /// </summary>
    public string Model { get; set; } = string.Empty;

    /// <summary>
    /// 传感器宽度（单位mm）
    /// </summary>
    public double SensorWidth { get; set; } = 12.8;

    /// <summary>
    /// 传感器高度（单位mm）
    /// </summary>
    public double SensorHeight { get; set; } = 12.8;

    /// <summary>
    /// 成像分辨率宽（单位：像素）
    /// </summary>
    public int ResolutionWidth { get; set; } = 5120;

    /// <summary>
    /// 成像分辨率高（单位：像素）
    /// </summary>
    public int ResolutionHeight { get; set; } = 5120;

    /// <summary>
    /// 传感器类型（CCD/CMOS）
    /// </summary>
    public CameraSensorType SensorType { get; set; } = CameraSensorType.Cmos;

    /// <summary>
    /// 传感器型号
    /// </summary>
    public string SensorModel { get; set; } = string.Empty;

    /// <summary>
    /// 靶面尺寸（单位：mm）
    /// </summary>
    public double TargetSize { get; set; } = 18.1;

    /// <summary>
    /// 最大帧率（单位fps）
    /// </summary>
    public double FrameRateMax { get; set; } = 41.5;

    /// <summary>
    /// 动态范围（单位dB）
    /// </summary>
    public double DynamicRange { get; set; } = 63;

    /// <summary>
    /// 信噪比（单位dB）
    /// </summary>
    public double SignalToNoiseRatio { get; set; } = 36.0;

    /// <summary>
    /// 镜头接口（F口/C口）
    /// </summary>
    public LensMountType LensMount { get; set; } = LensMountType.CMount;

    /// <summary>
    /// 相机厂商
    /// </summary>
    public CameraBrand Brand { get; set; } = CameraBrand.Hikrobot;

    /// <summary>
    /// 接口形态
    /// </summary>
    public string FormFactor { get; set; } = string.Empty;

    /// <summary>
    /// 重量（单位g）
    /// </summary>
    public double Weight { get; set; } = 590;

    /// <summary>
    /// 功耗上限（单位W）
    /// </summary>
    public double PowerConsumption { get; set; } = 9.7;

    /// <summary>
    /// 支持的最大增益（单位dB）
    /// </summary>
    public double GainMax { get; set; } = 9;

    /// <summary>
    /// 建议增益（单位dB）
    /// </summary>
    public double GainNominal { get; set; } = 5;

    /// <summary>
    /// 支持的最大曝光时间（单位us）
    /// </summary>
    public long ExposureTimeMax { get; set; } = 2000000;

    /// <summary>
    /// 支持的最小曝光时间（单位us）
    /// </summary>
    public long ExposureTimeMin { get; set; } = 30;

    /// <summary>
    /// 推荐曝光时间（单位us）
    /// </summary>
    public long ExposureTimeNominal { get; set; } = 8000;

    /// <summary>
    /// 范围外曝光时间自定义偏差（单位us）
    /// </summary>
    public long ExposureTimeOffset { get; set; } = 2000;

    /// <summary>
    /// 曝光时间最小可调步长（单位us）
    /// </summary>
    public long ExposureTimeStep { get; set; } = 200;

    /// <summary>
    /// 抓图策略
    /// </summary>
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;

    /// <summary>
    /// 快门模式（卷帘/全局）
    /// </summary>
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;

    /// <summary>
    /// 自动曝光模式
    /// </summary>
    public ExposureAutoMode ExposureAutoMode { get; set; } = ExposureAutoMode.Off;

    /// <summary>
    /// 成像模式（彩色/黑白）
    /// </summary>
    public ImagingMode ImagingMode { get; set; } = ImagingMode.Monochrome;

    /// <summary>
    /// 触发源（行触发/软件触发/IO触发）
    /// </summary>
    public TriggerSource TriggerSource { get; set; } = TriggerSource.Line0;

    /// <summary>
    /// 触发极性（高电平上升/低电平上升）
    /// </summary>
    public TriggerPolarity TriggerPolarity { get; set; } = TriggerPolarity.RisingEdge;

    /// <summary>
    /// 图像像素格式
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;

    /// <summary>
    /// 采集模式（连续/单帧/多帧）
    /// </summary>
    public AcquisitionMode AcquisitionMode { get; set; } = AcquisitionMode.Continuous;

    /// <summary>
    /// 图像采集缓存区数量（1~64，根据内存大小调整）
    /// </summary>
    public int ImageNodeNum { get; set; } = 3;

    /// <summary>
    /// 输出缓存队列大小（1~50）
    /// </summary>
    public int OutputQueueSize { get; set; } = 10;

    /// <summary>
    /// 心跳超时
    /// </summary>
    public int HeartbeatTimeout { get; set; } = 10_000; // 10000 ms = 10 s

    /// <summary>
    /// 相机SN号列表（根据需求配置）
    /// </summary>
    public Dictionary<int, string> CameraSns { get; set; } = new();

    /// <summary>
    /// 采集帧率，注意不能超过相机最大帧率（单位fps.）
    /// </summary>
    public double AcquisitionFrameRate { get; set; } = 10;

    /// <summary>
    /// 触发分频值  >=1 表示每个几个触发发一次，取值必须大于等于1。默认 1。具体步进和范围根据相机和配置动态调整
    /// </summary>
    public int Divisor { get; set; } = 1;

    public CameraAccessMode AccessMode { get; set; } = CameraAccessMode.Exclusive;

    /// <summary>
    /// 上限设定为3秒
    /// </summary>
    public int MaxOpenTime { get; set; } = 3;

    /// <summary>
    /// 目标全局灰度值（参考灰度值）
    /// </summary>
    public double TargetMean { get; set; } = 120;

    /// <summary>
    /// Counts only entries whose serial is not null, empty or whitespace, so keys with blank values
    /// are left out; for example {0:"A1", 1:"", 2:"B2"} gives 2. JsonIgnore keeps this derived
    /// value out of the JSON, which stores only CameraSns itself.
    /// </summary>
    [JsonIgnore]
    public int CameraCount =>
        CameraSns.Values.Count(sn => !string.IsNullOrWhiteSpace(sn));

    /// <summary>
    /// Every source other than Software counts as a hardware trigger, so the default Line0 gives
    /// true, as does any other non-software enum member.
    /// </summary>
    [JsonIgnore]
    public bool IsHardTrigger => TriggerSource != TriggerSource.Software;

    /// <summary>
    /// Builds a new recipe from the nominal values only; with the defaults that is 8000 us exposure
    /// and 5 dB gain. It does not call Validate, so a nominal value outside the min/max range
    /// passes straight into the recipe.
    /// </summary>
    public CameraRecipe GetDefaultRecipe()
    {
        return new CameraRecipe()
        {
            ExposureTime = ExposureTimeNominal,
            Gain = GainNominal
        };
    }

    /// <summary>
    /// Separate from SignalToNoiseRatio and has no initializer, so it starts at 0 until set; Clone
    /// carries it across and Validate does not check it.
    /// </summary>
    public double Snr { get; set; } // SNR dB

    /// <summary>
    /// Copies each property by name, so a property added to the class must also be listed here or
    /// the clone silently gets its default. CameraSns is rebuilt with ToDictionary, so adding or
    /// removing serials on the copy leaves the source's map unchanged; the string values themselves
    /// are immutable, so sharing them has no effect.
    /// </summary>
    public CameraSettings Clone()
    {
        return new CameraSettings
        {
            TransportLayerType = TransportLayerType,
            Model = Model,
            SensorWidth = SensorWidth,
            SensorHeight = SensorHeight,
            ResolutionWidth = ResolutionWidth,
            ResolutionHeight = ResolutionHeight,
            SensorType = SensorType,
            SensorModel = SensorModel,
            TargetSize = TargetSize,
            FrameRateMax = FrameRateMax,
            DynamicRange = DynamicRange,
            SignalToNoiseRatio = SignalToNoiseRatio,
            LensMount = LensMount,
            Brand = Brand,
            FormFactor = FormFactor,
            Weight = Weight,
            PowerConsumption = PowerConsumption,
            GainMax = GainMax,
            GainNominal = GainNominal,
            ExposureTimeMax = ExposureTimeMax,
            ExposureTimeMin = ExposureTimeMin,
            ExposureTimeNominal = ExposureTimeNominal,
            ExposureTimeOffset = ExposureTimeOffset,
            ExposureTimeStep = ExposureTimeStep,
            GrabStrategy = GrabStrategy,
            ShutterMode = ShutterMode,
            ExposureAutoMode = ExposureAutoMode,
            ImagingMode = ImagingMode,
            TriggerSource = TriggerSource,
            TriggerPolarity = TriggerPolarity,
            TriggerFilter = TriggerFilter,
            TriggerDelay = TriggerDelay,
            PixelType = PixelType,
            AcquisitionMode = AcquisitionMode,
            ImageNodeNum = ImageNodeNum,
            OutputQueueSize = OutputQueueSize,
            HeartbeatTimeout = HeartbeatTimeout,
            CameraSns = CameraSns.ToDictionary(kv => kv.Key, kv => kv.Value),
            AcquisitionFrameRate = AcquisitionFrameRate,
            Snr = Snr,
            Divisor = Divisor,
            AccessMode = AccessMode,
            MaxOpenTime = MaxOpenTime,
            TargetMean = TargetMean
        };
    }

    /// <summary>
    /// Neither TriggerFilter nor TriggerDelay has an initializer or a check in Validate, so both
    /// start at 0 until set.
    /// </summary>
    public int TriggerFilter { get; set; }
    public int TriggerDelay { get; set; }

    /// <summary>
    /// Because the checks run in order, the exception reports only the first rule that fails. A
    /// newly constructed instance fails the first check, because Model defaults to an empty string.
    /// </summary>
    public void Validate()
    {
        if (string.IsNullOrWhiteSpace(Model))
            throw new InvalidOperationException("相机型号不能为空");
        if (SensorWidth <= 0 || SensorHeight <= 0)
            throw new InvalidOperationException($"传感器尺寸非法: {SensorWidth}×{SensorHeight} mm");
        if (ResolutionWidth <= 0 || ResolutionHeight <= 0)
            throw new InvalidOperationException($"分辨率非法: {ResolutionWidth}×{ResolutionHeight} px");
        if (FrameRateMax <= 0 || AcquisitionFrameRate <= 0)
            throw new InvalidOperationException($"帧率必须大于0");
        if (ExposureTimeMin <= 0 || ExposureTimeMax <= 0 || ExposureTimeNominal <= 0)
            throw new InvalidOperationException($"曝光时间必须大于0");
        if (ExposureTimeMin > ExposureTimeMax)
            throw new InvalidOperationException($"最小曝光时间不能大于最大曝光时间");
        // Relies on the positivity and min-to-max checks above; the defaults satisfy 30 ≤ 8000 ≤
        // 2000000 and pass.
        if (ExposureTimeNominal < ExposureTimeMin || ExposureTimeNominal > ExposureTimeMax)
            throw new InvalidOperationException($"推荐曝光时间必须在最小与最大曝光时间之间");
        if (GainMax < 0 || GainNominal < 0)
            throw new InvalidOperationException($"增益不能为负数");
        if (GainNominal > GainMax)
            throw new InvalidOperationException($"推荐增益不能超过最大增益");
        if (ImageNodeNum is < 1 or > 64)
            throw new InvalidOperationException($"ImageNodeNum 不合法: {ImageNodeNum} (1~64)");
        if (OutputQueueSize < 1)
            throw new InvalidOperationException($"OutputQueueSize 必须大于0: {OutputQueueSize}");
        // An out-of-range timeout is corrected here rather than rejected: 500 becomes 2000 and
        // 30000 becomes 10000. The object is changed in place, so validating a shared instance
        // changes it for every holder.
        if (HeartbeatTimeout is < 2000 or > 10000)
            HeartbeatTimeout = Math.Clamp(HeartbeatTimeout, 2000, 10000);
        if (Divisor < 1)
            throw new InvalidOperationException($"触发分频值 Divisor 必须 >=1: {Divisor}");
        // Any value outside 1 to 3 is reset to 3 rather than clamped, so 0 becomes 3 just as 5
        // does.
        if (MaxOpenTime is < 1 or > 3)
            MaxOpenTime = 3;
        // Throws on any blank serial, so once Validate passes, CameraCount equals CameraSns.Count;
        // an empty dictionary passes this check.
        if (CameraSns.Values.Any(string.IsNullOrWhiteSpace))
            throw new InvalidOperationException("CameraSns 列表中不能包含空字符串");
        // A rate equal to FrameRateMax passes; with the default maximum of 41.5 fps, 41.5 passes
        // and 42 throws.
        if (AcquisitionFrameRate < 0 || AcquisitionFrameRate > FrameRateMax)
            throw new InvalidOperationException($"采集帧率非法: {AcquisitionFrameRate} (最大 {FrameRateMax} fps)");
        if (ExposureTimeNominal < ExposureTimeMin || ExposureTimeNominal > ExposureTimeMax)
            throw new InvalidOperationException(
                $"推荐曝光时间 {ExposureTimeNominal} μs 不在 [{ExposureTimeMin}, {ExposureTimeMax}] 范围内");
        // The offset must lie between 5% and 50% of the nominal exposure, compared as doubles. For
        // the default 8000 us that range is 400 to 4000 us, so the default 2000 passes, while 300
        // or 5000 would throw. Changing ExposureTimeNominal alone can therefore make an offset
        // that was valid before fail.
        if (ExposureTimeOffset < ExposureTimeNominal * 0.05 || ExposureTimeOffset > ExposureTimeNominal * 0.5)
            throw new InvalidOperationException(
                $"推荐曝光时间偏差 {ExposureTimeOffset} 应在 5% 至 50% 范围内");
    }
}
