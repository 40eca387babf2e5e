/*
 * Stores session pool sizes for several model kinds and picks one by matching the model type's
 * Code string.
 */
using Torbelio.Baselib.Enums.Inspect;

namespace Torbelio.Baselib.Config;

public class SessionPool
{
    /// <summary>
    /// 圆心定位
    /// </summary>
    public int CircleLocation { get; set; } = 1;

    /// <summary>
    /// 靶心裁剪
    /// </summary>
    public int CircleCut { get; set; } = 4;

    /// <summary>
    /// 单次AI推理
    /// </summary>
    public int AlisSingleDetection { get; set; } = 40;

    /// <summary>
    /// 默认
    /// </summary>
    public int Default { get; set; } = 40;

    /// <summary>
    /// 根据模型类型获取对应的池化大小。
    /// </summary>
    public int GetPoolSize(AiModelType modelType)
    {
        // Matching is on exact, case-sensitive Code strings. Any other code falls back to Default,
        // which starts at 40.
        return modelType.Code switch
        {
            "CircleLocation" => CircleLocation,
            "CircleCut" => CircleCut,
            "AlisSingleDetection" => AlisSingleDetection,
            _ => Default
        };
    }
}
