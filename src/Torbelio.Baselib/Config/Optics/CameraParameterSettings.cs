/*
 * Holds one camera model's hardware specification, its acquisition and trigger settings, and the
 * tuning values used by focus scanning and auto exposure. WarmupFrames, CoarseScanPoints and
 * FramesPerPoint store their values through capping setters, while every other property is a plain
 * auto-property with a default. GetDefaultRecipe builds a CameraRecipe from the nominal exposure,
 * nominal gain and target mean. Clone copies each stored property through its setter, so the caps
 * apply again to the copy; IsHardTrigger is computed from TriggerSource and needs no copy.
 * Validate throws InvalidOperationException on the first rule it finds broken, but it corrects
 * HeartbeatTimeout and MaxOpenTime in place, so calling it can change the instance.
 */
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.RecipeInfo;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 相机参数配置
    /// </summary>
    public class CameraParameterSettings
    {
        /// <summary>获取或设置 传输层类型</summary>
        public TransportLayerType TransportLayerType { get; set; } = TransportLayerType.GigE;

        /// <summary>获取或设置 相机型号</summary>
        public string Model { get; set; } = string.Empty;

        /// <summary>获取或设置 传感器宽度（mm）</summary>
        public double SensorWidth { get; set; } = 12.8;

        /// <summary>获取或设置 传感器高度（mm）</summary>
        public double SensorHeight { get; set; } = 12.8;

        /// <summary>获取或设置 分辨率宽度（像素）</summary>
        public int ResolutionWidth { get; set; } = 5120;

        /// <summary>获取或设置 分辨率高度（像素）</summary>
        public int ResolutionHeight { get; set; } = 5120;

        /// <summary>获取或设置 传感器类型</summary>
        public CameraSensorType SensorType { get; set; } = CameraSensorType.Cmos;

        /// <summary>获取或设置 传感器型号</summary>
        public string SensorModel { get; set; } = string.Empty;

        /// <summary>获取或设置 靶面尺寸（mm）</summary>
        public double TargetSize { get; set; } = 18.1;

        /// <summary>获取或设置 全分辨率下的最大帧率（fps）</summary>
        public double FrameRateMax { get; set; } = 41.5;

        /// <summary>获取或设置 动态范围（dB）</summary>
        public double DynamicRange { get; set; } = 63;

        /// <summary>获取或设置 信噪比（dB）</summary>
        public double SignalToNoiseRatio { get; set; } = 36;

        /// <summary>获取或设置 镜头接口类型</summary>
        public LensMountType LensMount { get; set; } = LensMountType.CMount;

        /// <summary>获取或设置 品牌</summary>
        public CameraBrand Brand { get; set; } = CameraBrand.Hikrobot;

        /// <summary>获取或设置 外形尺寸</summary>
        public string FormFactor { get; set; } = string.Empty;

        /// <summary>获取或设置 重量（g）</summary>
        public double Weight { get; set; } = 590;

        /// <summary>获取或设置 功耗（W）</summary>
        public double PowerConsumption { get; set; } = 9.7;

        /// <summary>获取或设置 最大增益（dB）</summary>
        public double GainMax { get; set; } = 9;

        /// <summary>获取或设置 推荐采集增益（db）</summary>
        public double GainNominal { get; set; } = 5;

        /// <summary>获取或设置 最大曝光时间 （μs）</summary>
        public long ExposureTimeMax { get; set; } = 2000000;

        /// <summary>获取或设置 最小曝光时间 （μs）</summary>
        public long ExposureTimeMin { get; set; } = 30;

        /// <summary>获取或设置 推荐曝光时间 （μs）</summary>
        public long ExposureTimeNominal { get; set; } = 8000;

        /// <summary>获取或设置 推荐曝光时间偏差（μs）</summary>
        public long ExposureTimeOffset { get; set; } = 2000;

        /// <summary>获取或设置 曝光时间增量（μs）</summary>
        public long ExposureTimeStep { get; set; } = 200;
        /// <summary>
        /// 图像抓取策略
        /// </summary>

        public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;

        /// <summary>
        /// 快门模式
        /// </summary>
        public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;

        /// <summary>
        /// 自动曝光模式
        /// </summary>
        public ExposureAutoMode ExposureAutoMode { get; set; } = ExposureAutoMode.Off;

        /// <summary>
        /// 成像模式（黑白 / 彩色）
        /// </summary>
        public ImagingMode ImagingMode { get; set; } = ImagingMode.Monochrome;

        /// <summary>
        /// 触发源
        /// </summary>
        public TriggerSource TriggerSource { get; set; } = TriggerSource.Line0;
        /// <summary>
        /// 是否为硬触发（自动判断）
        /// </summary>
        [JsonIgnore]
        public bool IsHardTrigger => TriggerSource != TriggerSource.Software;

        /// <summary>
        /// 触发极性（上升沿 / 下降沿）
        /// </summary>
        public TriggerPolarity TriggerPolarity { get; set; } = TriggerPolarity.RisingEdge;

        /// <summary>
        /// 触发滤波时间（单位：微秒，us）
        /// 用于消除触发信号抖动，过滤掉持续时间小于该值的噪声触发
        /// </summary>
        /// <remarks>
        /// 工业场景推荐配置：
        /// - 普通环境：1000 us（1ms）
        /// - 嘈杂环境/高速产线：500 us
        /// - ⚠️ 警告：设置过大（>5000us）会导致真实触发信号丢失，建议从小值开始测试确认
        /// </remarks>
        public int TriggerFilter { get; set; } = 0;

        /// <summary>
        /// 触发延迟时间（单位：微秒）
        /// 真正检测到硬件触发（TriggerActivation == 0）后，
        /// 再延迟多久才开始读取 nOut32FrameCounter
        /// </summary>
        public int TriggerDelay { get; set; } = 0;

        /// <summary>
        /// 像素格式
        /// </summary>
        public PixelType PixelType { get; set; } = PixelType.Mono8;

        /// <summary>
        /// 采集模式（连续 / 单帧 / 多帧）
        /// </summary>
        public AcquisitionMode AcquisitionMode { get; set; } = AcquisitionMode.Continuous;

        /// <summary>
        /// 图像缓存节点数
        /// </summary>
        public int ImageNodeNum { get; set; } = 3;

        /// <summary>
        /// 输出队列（Output Queue）的长度。
        /// 设置该值为 10，即为 SDK 分配 10 个 OutQueue 空间，
        /// 因此图像缓存节点数量为 10。取值范围 ≥ 1。
        /// </summary>
        public int OutputQueueSize { get; set; } = 10;

        /// <summary>
        /// 相机心跳超时时间（ms）
        /// 仅对 GigE 设备有效
        /// 范围通常为 2000~10000 ms
        /// 超时后相机认为主机断开连接
        /// </summary>
        public int HeartbeatTimeout { get; set; } = 10000;

        /// <summary>   获取或设置 采集帧率（fps）</summary>
        public double AcquisitionFrameRate { get; set; } = 10;

        /// <summary>获取或设置 信噪比 SNR</summary>
        public double Snr { get; set; }

        /// <summary>   
        /// 触发分频  范围[1, 65535] int
        /// 示例：1=每个外部触发都采图；2=每2个触发采一张；10=每10个触发采1张
        /// </summary>
        public int Divisor { get; set; } = 1;

        /// <summary>
        /// 相机访问模式（控制权）
        /// </summary>
        public CameraAccessMode AccessMode { get; set; } = CameraAccessMode.Exclusive;

        /// <summary>
        /// 相机最大打开次数阈值
        /// 正常情况下为 1（只能被一个进程打开），
        /// 若设置为 N>1，则允许最多 N 个进程同时打开相机
        /// </summary>
        public int MaxOpenTime { get; set; } = 3;

        /// <summary>
        /// 粗扫描/精扫描时的分数方差阈值（判断谷峰强度）
        /// </summary>
        public double ScoreVarianceThreshold { get; set; } = 5.0;

        /// <summary>
        /// 自动曝光目标灰度均值（0-255）
        /// </summary>
        public double TargetMean { get; set; } = 120.0;

        /// <summary>相机预热帧数（丢弃初始不稳定帧）</summary>
        private int _warmupFrames = 2;

        /// <summary>
        /// 相机预热帧数（丢弃初始不稳定帧）
        /// 上限为 3 帧，适用于高帧率标准化图像质量评估
        /// </summary>
        public int WarmupFrames
        {
            get => _warmupFrames;
            // Only an upper cap is applied here: assigning 5 stores 3, while 2, 0 or a negative
            // value is stored exactly as given.
            set => _warmupFrames = System.Math.Min(value, 3);
        }

        /// <summary>粗扫描计算点数 N（M=7 模型下）</summary>
        private int _coarseScanPoints = 5;

        /// <summary>
        /// 粗扫描计算点数 N（M=7 模型下）
        /// 技术指标要求：N ∈ [3, 7]
        /// </summary>
        public int CoarseScanPoints
        {
            get => _coarseScanPoints;
            // Math.Min keeps at most 7 points: assigning 9 stores 7, and assigning 3 stores 3; no
            // lower bound is enforced by this setter.
            set => _coarseScanPoints = System.Math.Min(value, 7);
        }

        /// <summary>单点采集帧数 R_coarse（M=7 模型下）</summary>
    private int _framesPerPoint = 3;

    /// <summary>
    /// 单点采集帧数 R_coarse（M=7 模型下）
    /// 技术指标要求：R_coarse ∈ [1, 7]
    /// </summary>
    public int FramesPerPoint
    {
        get => _framesPerPoint;
        // As with CoarseScanPoints, values above 7 are cut to 7 (for example 10 becomes 7), and
        // smaller values pass through unchanged.
        set => _framesPerPoint = System.Math.Min(value, 7);
    }

        /// <summary>噪声阈值（相对/绝对值），判定伪峰</summary>
        public double PeakNoiseThreshold { get; set; } = 2.0;

        /// <summary>精扫描范围扩增因子</summary>
        public double FineScanRangeFactor { get; set; } = 2.0;

        /// <summary>范围扩展算法扩展倍数</summary>
        public double RangeExpansionFactor { get; set; } = 1.5;

        /// <summary>获取或设置 最大扩展尝试次数</summary>
        public int MaxExpansionAttempts { get; set; } = 3;

        /// <summary>获取或设置 自动曝光迭代次数</summary>
        public int AutoExposureIterations { get; set; } = 2;

        /// <summary>获取或设置 自动曝光目标均值收敛阈值</summary>
        public double TargetMeanConvergenceThreshold { get; set; } = 5.0;

        /// <summary>
        /// 获取相机默认配方
        /// </summary>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        public CameraRecipe GetDefaultRecipe(int cameraId) => new CameraRecipe
        {
            CameraId = cameraId,
            ExposureTime = ExposureTimeNominal,
            Gain = GainNominal,
            TargetMean = TargetMean
        };

        /// <summary>
        /// 克隆当前实例
        /// </summary>
        /// <returns></returns>
        public CameraParameterSettings Clone() => new CameraParameterSettings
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
            AcquisitionFrameRate = AcquisitionFrameRate,
            Snr = Snr,
            Divisor = Divisor,
            AccessMode = AccessMode,
            MaxOpenTime = MaxOpenTime,
            TargetMean = TargetMean,
            ScoreVarianceThreshold = ScoreVarianceThreshold,
            WarmupFrames = WarmupFrames,
            CoarseScanPoints = CoarseScanPoints,
            FramesPerPoint = FramesPerPoint,
            PeakNoiseThreshold = PeakNoiseThreshold,
            FineScanRangeFactor = FineScanRangeFactor,
            RangeExpansionFactor = RangeExpansionFactor,
            MaxExpansionAttempts = MaxExpansionAttempts, 
            AutoExposureIterations = AutoExposureIterations,
            TargetMeanConvergenceThreshold = TargetMeanConvergenceThreshold

        };


        /// <summary>
        /// 参数校验
        /// </summary>
        public void Validate()
        {
            // The checks run in a fixed order and each one throws at once, so the exception
            // message reports only the first broken rule even when several are wrong; a blank or
            // whitespace-only model fails before anything else is looked at.
            if (string.IsNullOrWhiteSpace(Model))
            {
                throw new InvalidOperationException("相机型号不能为空");
            }

            // A zero or negative width or height is rejected; the message shows both values so the
            // caller can see which one is off.
            if (SensorWidth <= 0 || SensorHeight <= 0)
            {
                throw new InvalidOperationException($"传感器尺寸非法: {SensorWidth}×{SensorHeight} mm");
            }

            // Resolution must be at least one pixel in each direction; the defaults of 5120×5120
            // pass.
            if (ResolutionWidth <= 0 || ResolutionHeight <= 0)
            {
                throw new InvalidOperationException($"分辨率非法: {ResolutionWidth}×{ResolutionHeight} px");
            }

            // Both rates must be strictly positive here; the later frame-rate check relies on this
            // having already rejected zero and negative values.
            if (FrameRateMax <= 0 || AcquisitionFrameRate <= 0)
            {
                throw new InvalidOperationException("帧率必须大于0");
            }

            // All three exposure values must be positive. This guarantees ExposureTimeNominal is
            // non-zero before it is used as a divisor at the end of the method.
            if (ExposureTimeMin <= 0 || ExposureTimeMax <= 0 || ExposureTimeNominal <= 0)
            {
                throw new InvalidOperationException("曝光时间必须大于0");
            }

            // Min and max may be equal, which leaves a single allowed exposure, but min must not
            // exceed max.
            if (ExposureTimeMin > ExposureTimeMax)
            {
                throw new InvalidOperationException("最小曝光时间不能大于最大曝光时间");
            }

            // The nominal exposure must lie inside the closed range [min, max]; with the defaults,
            // 8000 μs lies inside [30, 2000000] μs.
            if (ExposureTimeNominal < ExposureTimeMin || ExposureTimeNominal > ExposureTimeMax)
            {
                throw new InvalidOperationException("推荐曝光时间必须在最小与最大曝光时间之间");
            }

            // Gain of exactly 0 dB is allowed; only negative values are rejected.
            if (GainMax < 0 || GainNominal < 0)
            {
                throw new InvalidOperationException("增益不能为负数");
            }

            // The nominal gain may equal the maximum; with the defaults, 5 dB against 9 dB passes.
            if (GainNominal > GainMax)
            {
                throw new InvalidOperationException("推荐增益不能超过最大增益");
            }

            // 严格校验：缓存节点数 [1,64]
            if (ImageNodeNum < 1 || ImageNodeNum > 64)
            {
                // Both ends are inclusive: 1 and 64 pass, while 0 and 65 throw.
                throw new InvalidOperationException($"ImageNodeNum 不合法: {ImageNodeNum} (1~64)");
            }

            // 输出队列长度 ≥1
            if (OutputQueueSize < 1)
            {
                // Zero or a negative queue length throws; there is no upper limit checked here.
                throw new InvalidOperationException($"OutputQueueSize 必须大于0: {OutputQueueSize}");
            }

            // GigE 设备的心跳超时设定在2—10秒内，超时后相机认为主机断开连接
            if (HeartbeatTimeout < 2000 || HeartbeatTimeout > 10000)
            {
                // Unlike most of the other checks, this one corrects the value instead of
                // throwing: 1000 becomes 2000 and 15000 becomes 10000. The change is written back
                // to this instance, so it persists in the instance after Validate returns.
                HeartbeatTimeout = Math.Clamp(HeartbeatTimeout, 2000, 10000);
            }

            // 分频值为手动设置的触发分频，Divisor 越大，采集越稀疏，无论是正向还是反向的触发都是有效的
            if (Divisor < 1)
            {
                // Only the lower bound is checked here; a Divisor of 1 means every trigger
                // produces a frame.
                throw new InvalidOperationException($"触发分频值 Divisor 必须 >=1: {Divisor}");
            }

            // 最大打开次数 [1,3]
            if (MaxOpenTime < 1 || MaxOpenTime > 3)
            {
                // An out-of-range value is replaced with 3 rather than clamped, so 0 becomes 3 and
                // 5 also becomes 3; like the heartbeat correction, this mutates the instance.
                MaxOpenTime = 3;
            }

            // Because zero and negative rates were already rejected above, this check in practice
            // catches a rate above the camera's maximum; for example, 50 fps against the default
            // 41.5 fps throws, while the default of 10 fps passes.
            if (AcquisitionFrameRate < 0 || AcquisitionFrameRate > FrameRateMax)
            {
                throw new InvalidOperationException($"采集帧率非法: {AcquisitionFrameRate} (最大 {FrameRateMax} fps)");
            }

            if (ExposureTimeNominal < ExposureTimeMin || ExposureTimeNominal > ExposureTimeMax)
                throw new InvalidOperationException($"推荐曝光时间 {ExposureTimeNominal} μs 不在 [{ExposureTimeMin}, {ExposureTimeMax}] 范围内");
            // The offset is taken as a fraction of the nominal exposure; the cast to double avoids
            // integer division, so the defaults give 2000 / 8000 = 0.25.
            var offsetRatio = (double)ExposureTimeOffset / ExposureTimeNominal;
            // Both bounds are inclusive. With a nominal exposure of 8000 μs, offsets from 400 to
            // 4000 μs pass, while 300 μs (ratio 0.0375) or 4500 μs (ratio 0.5625) throws.
            if (offsetRatio < 0.05 || offsetRatio > 0.5)
                throw new InvalidOperationException($"推荐曝光时间偏差 {ExposureTimeOffset} 应在 5% 至 50% 范围内");
        }
    }
}
