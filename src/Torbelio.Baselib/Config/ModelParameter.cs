/*
 * Holds the inference parameters for one model: its type, version, confidence and IoU thresholds,
 * session pool size, square input size and image size. Validate throws on a null version, on
 * out-of-range thresholds or on an out-of-range input size, and corrects the pool size in place
 * instead of rejecting it.
 */
using Torbelio.Baselib.Enums.Inspect;

namespace Torbelio.Baselib.Config;

public class ModelParameter
{
    /// <summary>
    /// 模型类型
    /// </summary>
    public AiModelType ModelType { get; set; }

    /// <summary>
    /// 模型版本
    /// </summary>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    /// 最小置信度阈值（范围建议 0 ~ 1）
    /// </summary>
    public double Confidence { get; set; } = 0.25;

    /// <summary>
    /// NMS 非极大值抑制 IoU 阈值（范围建议 0 ~ 1）
    /// </summary>
    public double IoU { get; set; } = 0.45;

    /// <summary>
    /// Session池大小（推荐 1~8，根据GPU显存和模型大小调整）
    /// </summary>
    public int SessionPoolSize { get; set; } = 1;

    /// <summary>
    /// 模型输入尺寸（正方形边长，这里只提供一个参数）
    /// </summary>
    public int ModelInputSize { get; set; } = 640;

    /// <summary>
    /// 图像尺寸（可用于检测/分割/后处理阶段）
    /// </summary>
    public int ImageSize { get; set; } = 5120;

    /// <summary>
    /// 参数合法性验证（可选使用）
    /// </summary>
    public void Validate()
    {
        // Version starts as an empty string, so this only fires when null is assigned explicitly;
        // an empty version passes.
        if (Version == null)
            throw new InvalidOperationException("Version cannot be null.");

        // Both bounds are inclusive: 0 and 1 pass, while 1.01 or -0.1 throws.
        if (Confidence is < 0 or > 1)
            throw new ArgumentOutOfRangeException(nameof(Confidence), "Must be in [0,1].");

        if (IoU is < 0 or > 1)
            throw new ArgumentOutOfRangeException(nameof(IoU), "Must be in [0,1].");

        const int MaxModelSize = 1024;

        // The valid range is 1 to 1024 inclusive: the default 640 and 1024 pass, 1025 throws.
        if (ModelInputSize <= 0)
            throw new ArgumentException($"输入尺寸必须大于0: {ModelInputSize}");
        if (ModelInputSize > MaxModelSize)
            throw new ArgumentException($"输入尺寸必须小于{MaxModelSize}: {ModelInputSize}");
        // Validate mutates state here: 0 becomes 1 and 50 becomes 36.
        if (SessionPoolSize <= 0 || SessionPoolSize > 36)
            SessionPoolSize = Math.Clamp(SessionPoolSize, 1, 36);
    }
}
