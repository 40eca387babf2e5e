using Compunet.YoloSharp.Data;
using Compunet.YoloSharp.Metadata;
using Torbelio.Baselib.Enums.Inspect;
using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Model.Inspect;

/// <summary>
/// 缺陷检测结果数据模型
/// </summary>
public class Defect : IEquatable<Defect>
{
    /// <summary>
    /// 缺陷类型
    /// </summary>
    public DefectType? Type { get; init; } = DefectType.Unknown;

    /// <summary>
    /// 缺陷边界框
    /// </summary>
    public required Rectangle Bounds { get; init; }

    /// <summary>
    /// 原始图像尺寸，用于坐标比例换算
    /// </summary>
    public required Size ImageSize { get; init; }

    /// <summary>
    /// 置信度分数 (0-1)
    /// </summary>
    public double Confidence { get; init; }

    /// <summary>
    /// 检测描述信息
    /// </summary>
    public string Description { get; init; } = string.Empty;

    public bool Equals(Defect? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Equality uses an exact match on Bounds and ImageSize and a tolerance on Confidence.
        // GetHashCode leaves Confidence out, so defects that are equal always hash alike.
        return Type == other.Type &&
               Bounds == other.Bounds &&
               ImageSize == other.ImageSize &&
               Math.Abs(Confidence - other.Confidence) < 1e-10 &&
               Description == other.Description;
    }

    /// <summary>
    /// 转为Yolo的检测结果
    /// </summary>
    public Detection ToYoloDetection()
    {
        // A null Type falls back to Unknown, so the conversion always yields a named detection.
        // ImageSize and Description are not carried over.
        var safeType = Type ?? DefectType.Unknown;
        return new Detection
        {
            Name = new YoloName(safeType.Value, safeType.Code),
            Confidence = (float)Confidence,
            Bounds = Bounds
        };
    }

    /// <summary>
    /// 克隆缺陷信息
    /// </summary>
    public Defect Clone() => new Defect { Type = Type, Bounds = Bounds, ImageSize = ImageSize, Confidence = Confidence, Description = Description };

    /// <inheritdoc/>
    public override bool Equals(object? obj) => Equals(obj as Defect);

    /// <inheritdoc/>
    public override int GetHashCode() => HashCode.Combine(Type, Bounds, ImageSize, Description);
}
