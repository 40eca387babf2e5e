using System.Collections.Concurrent;
using Microsoft.ML.OnnxRuntime;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Module;

namespace Torbelio.Baselib.Config.Ai;

/// <summary>
///     AI检测配置类
///     <remarks>Configuration for AI detection system</remarks>
/// </summary>
public class AiSettings : ConfigBase
{
    /// <summary>
    ///     Default constructor
    /// </summary>
    public AiSettings()
    {
    }

    /// <summary>
    ///     构造函数
    /// </summary>
    /// <param name="pathManager">路径管理器</param>
    public AiSettings(PathManager pathManager) : base(pathManager)
    {
    }

    /// <summary>
    /// Name of the JSON file these settings are saved to and loaded from through the base class.
    /// </summary>
    protected override string FileName { get; } = "aisettings.json";

    #region Common

    /// <summary>
    ///     模型参数设置
    /// </summary>
    public Dictionary<string, ModelParameter> ModelParameters { get; set; } = new();

    #endregion

    #region Detect

    /// <summary>
    ///     检测参数设置
    /// </summary>
    public DetectSettings Detect { get; set; }

    #endregion

    #region ModelSettings

    /// <summary>
    ///     预处理配置，根据模型框架不同而不同
    /// </summary>
    public ModelSettings BaseFrame { get; set; }

    #endregion

    #region Methods

    /// <summary>
    ///     获取特定模型类型的参数
    /// </summary>
    /// <param name="modelType">模型类型</param>
    /// <returns>对应模型类型的参数配置</returns>
    public ModelParameter GetModelParameter(AiModelType modelType)
    {
        // When no entry exists for the model code, a new default parameter set is returned
        // (confidence 0.25, IoU 0.45, input 640). That default is not added to the dictionary.
        if (ModelParameters.TryGetValue(modelType.Code, out var parameter)) return parameter;

        return new ModelParameter();
    }

    /// <summary>
    ///     获取特定模型类型的文件路径
    /// </summary>
    /// <param name="modelType">模型类型</param>
    /// <returns>模型文件的完整路径</returns>
    public string GetModelPath(AiModelType modelType)
    {
        // Unlike GetModelParameter, this indexer throws KeyNotFoundException when the model code
        // has no entry.
        var version = ModelParameters[modelType.Code].Version;
        return PathManager.GetModelPath(modelType.ModelFilename(version));
    }

    /// <summary>
    /// Checks only BaseFrame, which throws if BaseFrame is null. Per-model parameters are checked
    /// separately through ModelParameter.Validate.
    /// </summary>
    public void Validate()
    {
        BaseFrame.Validate();
    }

    #endregion
}

/// <summary>
///     定位参数类
///     <remarks>定义定位相关的种子点检测、模型识别、边缘过滤及像素过滤等参数。</remarks>
/// </summary>
public class DetectSettings
{
    #region 构造函数

    public DetectSettings()
    {
    }

    #endregion

    #region 基础限制条件

    /// <summary>
    ///     列最小点数
    /// </summary>
    public int MinPointsInColumn { get; set; }

    /// <summary>
    ///     行最小点数
    /// </summary>
    public int MinPointsInRow { get; set; }

    /// <summary>
    ///     图像宽度
    /// </summary>
    public int ImageWidth { get; set; }

    /// <summary>
    ///     图像高度
    /// </summary>
    public int ImageHeight { get; set; }

    /// <summary>
    ///     过滤容差量（0.05%）
    /// </summary>
    public double CircleTolerance { get; set; } = 0.05;

    /// <summary>
    ///     X 方向容差量（0.05%）
    /// </summary>
    public double XTolerance { get; set; } = 0.05;

    /// <summary>
    ///     Y 方向容差量（0.05%）
    /// </summary>
    public double YTolerance { get; set; } = 0.05;

    /// <summary>
    ///     坐标容差阈值（10像素）
    /// </summary>
    public double DotThreshold { get; set; } = 10;

    /// <summary>
    ///     种子点提取窗口尺寸（30像素）
    /// </summary>
    public double LineThreshold { get; set; } = 30;

    /// <summary>
    ///     小缺陷最大数量（3个）
    /// </summary>
    public int IgnoredTinyDefectMax { get; set; } = 3;

    #endregion

    /// <summary>
    /// Hole diameter used for detection, with no default, so it is 0 unless it is loaded or set.
    /// </summary>
    public double Diameter { get; set; }
}

/// <summary>
///     AI检测模型参数类
///     <remarks>封装AI检测模型的核心参数，包括模型配置、推理参数和内存管理设置</remarks>
/// </summary>
public class ModelParameter
{
    /// <summary>
    /// Model type the parameters belong to. Lookups use the dictionary key, not this value.
    /// </summary>
    public AiModelType ModelType { get; set; }

    /// <summary>
    ///     检查模型参数
    /// </summary>
    public void Validate()
    {
        // An empty Version passes this check, and only null is rejected.
        if (Version == null) throw new InvalidOperationException("Version cannot be null.");
        // Both bounds are inclusive, so 0 and 1 are accepted.
        if (Confidence < 0 || Confidence > 1) throw new ArgumentOutOfRangeException(nameof(Confidence), "Must be in [0,1].");
        if (IoU < 0 || IoU > 1) throw new ArgumentOutOfRangeException(nameof(IoU), "Must be in [0,1].");
        var size = ModelInputSize;
        if (size <= 0) throw new ArgumentException($"输入尺寸必须大于0: {ModelInputSize}");
        // 1024 itself is accepted, since only sizes greater than 1024 throw.
        if (size > 1024) throw new ArgumentException($"输入尺寸必须小于1024: {ModelInputSize}");
        // Out-of-range pool sizes are clamped instead of rejected, for example 0 becomes 1 and 50
        // becomes 36. This method changes state.
        if (SessionPoolSize <= 0 || SessionPoolSize > 36)
            SessionPoolSize = Math.Clamp(SessionPoolSize, 1, 36);
    }

    #region 模型推理相关参数

    /// <summary>
    ///     模型版本，格式：yyyymmdd，如 20250401
    /// </summary>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    ///     置信度阈值，控制最小置信度，大于等于该值的候选才参于最终检测请况的输出
    /// </summary>
    public double Confidence { get; set; } = 0.25;

    /// <summary>
    ///     IOU 阈值，控制最大重叠度（非极大值抑制时使用）
    /// </summary>
    public double IoU { get; set; } = 0.45;

    /// <summary>
    ///     会话池大小，同时运行的推理会话数量
    /// </summary>
    public int SessionPoolSize { get; set; } = 1;

    /// <summary>
    ///     模型输入尺寸，如：640
    /// </summary>
    public int ModelInputSize { get; set; } = 640;

    /// <summary>
    ///     原始图像尺寸，如：5120
    /// </summary>
    public int ImageSize { get; set; } = 5120;

    #endregion
}

/// <summary>
///     AI检测基础配置类
///     <remarks>封装AI检测系统通用配置参数,</remarks>
/// </summary>
public class ModelSettings
{
    #region 通用配置

    /// <summary>
    ///     对应模型的预检测处理方式，不同模型处理方式不同
    /// </summary>
    public ModelFrame ModelFrame { get; set; } = ModelFrame.TorbelioSharp;

    /// <summary>
    ///     是否启用 AutoShape
    /// </summary>
    public bool AutoShape { get; set; }

    #endregion

    #region 多标签标记

    /// <summary>
    ///     多标签标记识别实现，不指定对象的情况下，mask不避让
    /// </summary>
    public bool MultiLabel { get; set; } = false;

    /// <summary>
    ///     是否进行类无关非极大值抑制，多对象识别时，多个目标对象大部分相似的情况选择使用
    /// </summary>
    public bool ClassAgnosticNms { get; set; } = true;

    #endregion

    #region 模型推理相关参数

    /// <summary>
    ///     图优化级别
    /// </summary>
    public GraphOptimizationLevel GraphOptimizationLevel { get; set; } = GraphOptimizationLevel.ORT_ENABLE_ALL;

    /// <summary>
    ///     线程设置
    /// </summary>
    public int IntraOpNumThreads { get; set; } = 4;

    /// <summary>
    /// Thread count used across independent graph operators. It matters mainly when ExecutionMode
    /// is ORT_PARALLEL.
    /// </summary>
    public int InterOpNumThreads { get; set; } = 4;

    /// <summary>
    ///     启用CPU内存池优化：利用预分配的连续内存块加速数据访问（适合CPU推理）
    /// </summary>
    public bool EnableCpuMemArena { get; set; } = true;

    /// <summary>
    ///     启用内存模式：缓存动态形状模型的最大内存块，减少内存分配/释放开销
    /// </summary>
    public bool EnableMemoryPattern { get; set; } = true;

    /// <summary>
    ///     并行执行顺序
    /// </summary>
    public ExecutionMode ExecutionMode { get; set; } = ExecutionMode.ORT_PARALLEL;

    #endregion

    #region 图像预处理关键参数

    /// <summary>
    ///     是否使用 TensorRT 推理引擎
    /// </summary>
    public bool UseTensorRt { get; set; } = true;

    /// <summary>
    ///     是否启用半精度推理
    /// </summary>
    public bool Fp16 { get; set; } = true;

    /// <summary>
    ///     批量推理大小
    /// </summary>
    public int BatchSize { get; set; } = 2;

    /// <summary>
    /// Number of warm-up inference runs. Zero is allowed and skips warm-up, while a negative value
    /// fails validation.
    /// </summary>
    public int WarmupIterations { get; set; } = 3;

    /// <summary>
    ///     等比缩放时是否保持长宽比
    /// </summary>
    public bool KeepAspectRatio { get; set; } = true;

    /// <summary>
    ///     启用图像增强处理
    /// </summary>
    public bool Augmentation { get; set; } = true;

    /// <summary>
    ///     通道方向：RGB 或 BGR
    /// </summary>
    public string ChannelsOrder { get; set; } = "RGB";

    /// <summary>
    ///     均值数组，用于归一化
    /// </summary>
    public float[] Mean { get; set; } = new float[3];

    /// <summary>
    ///     标准差数组
    /// </summary>
    public float[] Std { get; set; } = { 1, 1, 1 };

    #endregion

    #region 数据预处理

    /// <summary>
    ///     是否启用数据归一化
    /// </summary>
    public bool Normalize { get; set; } = true;

    /// <summary>
    ///     是否需要转置（CHW转HWC）
    /// </summary>
    public bool NeedTranspose { get; set; } = true;

    #endregion

    /// <summary>
    /// Rejects values that would break batching or normalisation. Mean and Std must each have
    /// exactly one value per channel.
    /// </summary>
    public void Validate()
    {
        if (BatchSize <= 0)
            throw new ArgumentOutOfRangeException(nameof(BatchSize), "Must be positive.");

        if (WarmupIterations < 0)
            throw new ArgumentOutOfRangeException(nameof(WarmupIterations), "Cannot be negative.");

        // Mean defaults to three zeros and Std to three ones, so the defaults pass and leave pixel
        // values unchanged by normalisation.
        if (Mean == null || Mean.Length != 3)
            throw new ArgumentException("均值数组必须包含3个元素");
        if (Std == null || Std.Length != 3)
            throw new ArgumentException("标准差数组必须包含3个元素");

        // A zero standard deviation would cause a division by zero during normalisation.
        for (var i = 0; i < Std.Length; i++)
            if (Std[i] == 0)
                throw new ArgumentException($"标准差不能为0，索引 {i}");
    }
}

/// <summary>
///     会话池大小配置类
///     <remarks>本类用于配置不同类型模型的会话资源大小。</remarks>
/// </summary>
public class SessionPool
{
    /// <summary>
    /// Per-model session counts are chosen by the model code string, and unknown codes get Default.
    /// </summary>
    public SessionPool()
    {
    }

    /// <summary>
    ///     根据模型类型获取自动分配的会话资源数量
    /// </summary>
    public int GetPoolSize(AiModelType modelType) =>
        modelType.Code switch
        {
            "CircleLocation" => CircleLocation,
            "CircleCut" => CircleCut,
            "AlisSingleDetection" => AlisSingleDetection,
            _ => Default
        };

    /// <summary>
    ///     定位模块会话资源大小
    /// </summary>
    public int CircleLocation { get; set; } = 1;

    /// <summary>
    ///     切换模块会话资源大小
    /// </summary>
    public int CircleCut { get; set; } = 4;

    /// <summary>
    ///     ALIS单面检测模块会话资源大小
    /// </summary>
    public int AlisSingleDetection { get; set; } = 40;

    /// <summary>
    ///     默认会话资源大小
    /// </summary>
    public int Default { get; set; } = 40;
}
