using Microsoft.ML.OnnxRuntime;
using Torbelio.Baselib.Enums.Inspect;

namespace Torbelio.Baselib.Config;

/// <summary>
/// 模型推理配置
/// </summary>
public class ModelSettings
{
    /// <summary>
    /// 图像数据格式化转换
    /// </summary>
    public ModelFrame ModelFrame { get; set; } = ModelFrame.TorbelioSharp;

    /// <summary>
    /// NMS非极大值抑制类别无关
    /// </summary>
    public bool ClassAgnosticNms { get; set; } = true;

    /// <summary>
    /// 多标签
    /// </summary>
    public bool MultiLabel { get; set; }

    /// <summary>
    /// CUDA预处理
    /// </summary>
    public bool UseCudaPreprocess { get; set; }

    /// <summary>
    /// 自动模型识别
    /// </summary>
    public bool AutoShape { get; set; }

    /// <summary>
    /// 图优化级别
    /// </summary>
    public GraphOptimizationLevel GraphOptimizationLevel { get; set; } =
        GraphOptimizationLevel.ORT_ENABLE_ALL;

    /// <summary>
    /// CPU使用线程数
    /// </summary>
    public int IntraOpNumThreads { get; set; } = 4;

    /// <summary>
    /// CPU管理用户会话线程数
    /// </summary>
    public int InterOpNumThreads { get; set; } = 4;

    /// <summary>
    /// 是否开启内存池
    /// </summary>
    public bool EnableCpuMemArena { get; set; } = true;

    /// <summary>
    /// 是否开启内存固定
    /// </summary>
    public bool EnableMemoryPattern { get; set; } = true;

    /// <summary>
    /// 执行模式
    /// </summary>
    public ExecutionMode ExecutionMode { get; set; } = ExecutionMode.ORT_PARALLEL;

    /// <summary>
    /// 使用TensorRT加速
    /// </summary>
    public bool UseTensorRt { get; set; } = true;

    /// <summary>
    /// 开启CUDA支持
    /// </summary>
    public bool UseCuda { get; set; } = true;
    /// <summary>
    /// 启用FP16
    /// </summary>
    public bool Fp16 { get; set; } = true;

    /// <summary>
    /// 推理批处理大小
    /// </summary>
    public int BatchSize { get; set; } = 2;

    /// <summary>
    /// 预热执行次数
    /// </summary>
    public int WarmupIterations { get; set; } = 3;

    /// <summary>
    /// 是否保留原始宽高比（缩放）
    /// </summary>
    public bool KeepAspectRatio { get; set; } = true;

    /// <summary>
    /// 是否开启数据增强
    /// </summary>
    public bool Augmentation { get; set; } = true;

    /// <summary>
    /// 通道顺序（RGB / BGR）
    /// </summary>
    public string ChannelsOrder { get; set; } = "RGB";

    /// <summary>
    /// 均值（对应图像 R/G/B）
    /// </summary>
    public float[] Mean { get; set; } = new float[3];

    /// <summary>
    /// 标准差（对应图像 R/G/B）
    /// </summary>
    public float[] Std { get; set; } = [1.0f, 1.0f, 1.0f];

    /// <summary>
    /// 是否归一化
    /// </summary>
    public bool Normalize { get; set; } = true;

    /// <summary>
    /// 是否需要转置（HWC → CHW）
    /// </summary>
    public bool NeedTranspose { get; set; } = true;

    /// <summary>
    /// 校验参数合法性（推荐在加载配置后调用一次）
    /// </summary>
    public void Validate()
    {
        // Mean defaults to three zeros and Std to three ones, so the defaults pass this check.
        if (BatchSize <= 0)
            throw new ArgumentOutOfRangeException(nameof(BatchSize), "Must be positive.");

        if (WarmupIterations < 0)
            throw new ArgumentOutOfRangeException(nameof(WarmupIterations), "Cannot be negative.");

        // Exactly three entries are required, one for each colour channel.
        if (Mean == null || Mean.Length != 3)
            throw new ArgumentException("均值数组必须包含3个元素");
        if (Std == null || Std.Length != 3)
            throw new ArgumentException("标准差数组必须包含3个元素");

        // Each Std value is a divisor during normalisation, so a zero entry is rejected here.
        // Negative values are not checked.
        for (int i = 0; i < Std.Length; i++)
        {
            if (Std[i] == 0)
                throw new ArgumentException($"标准差不能为0，索引 {i}");
        }
    }
}
