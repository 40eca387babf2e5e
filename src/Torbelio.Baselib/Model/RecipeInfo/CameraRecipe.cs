/*
 * Carries one camera's exposure, gain, object distance and target brightness within a recipe.
 * Equals compares CameraId and the numeric settings within a tiny tolerance. GetHashCode hashes
 * only the identity fields, so recipes that are equal within the tolerance still hash alike. Set
 * writes any public writable property by its name.
 */
using Torbelio.Baselib.Converter;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Model.RecipeInfo;

/// <summary>
/// 相机光学参数
/// </summary>
public class CameraRecipe : IEquatable<CameraRecipe>
{
    /// <summary>
    /// 相机ID
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    /// 相机名称
    /// </summary>
    public string CameraName => $"相机{CameraId}";

    /// <summary>
    /// 曝光时间
    /// </summary>
    public long ExposureTime { get; set; }

    /// <summary>
    /// 增益
    /// </summary>
    public double Gain { get; set; }

    /// <summary>
    /// 物距
    /// </summary>
    public double ObjectDistance { get; set; }

    /// <summary>
    /// 目标亮度均值，默认120
    /// </summary>
    [JsonConverter(typeof(DecimalPlacesConverter))]
    public double TargetMean { get; set; } = 120;

    public bool Equals(CameraRecipe? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // CameraName is built from CameraId, so it matches whenever the ids match. ExposureTime is
        // a long, so its tolerance check amounts to exact equality.
        return CameraId == other.CameraId &&
               CameraName == other.CameraName &&
               Math.Abs(ExposureTime - other.ExposureTime) < 1e-10 &&
               Math.Abs(Gain - other.Gain) < 1e-10 &&
               Math.Abs(ObjectDistance - other.ObjectDistance) < 1e-10 &&
               Math.Abs(TargetMean - other.TargetMean) < 1e-10;
    }

    /// <summary>
    /// 根据属性名设置值（反射赋值）
    /// </summary>
    /// <param name="key">属性名</param>
    /// <param name="value">属性值</param>
    public void Set<T>(string key, T value)
    {
        PropertyInfo? property = GetType().GetProperty(key);
        // An unknown name, or a read-only property such as CameraName, is ignored. SetValue throws
        // if the value's type does not fit the property.
        if (property?.CanWrite == true)
        {
            property.SetValue(this, value);
        }
    }

    /// <summary>
    /// 克隆相机光学配方对象（深拷贝）
    /// </summary>
    /// <returns>配方副本</returns>
    public CameraRecipe Clone()
    {
        // CameraName is not copied because it is computed from CameraId.
        CameraRecipe clone = new CameraRecipe
        {
            CameraId = CameraId,
            ExposureTime = ExposureTime,
            Gain = Gain,
            ObjectDistance = ObjectDistance,
            TargetMean = TargetMean
        };

        return clone;
    }

    /// <inheritdoc/>
    public override bool Equals(object? obj) => Equals(obj as CameraRecipe);

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        // Only identity fields are hashed, which keeps the hash consistent with the
        // tolerance-based Equals.
        hash.Add(CameraId);
        hash.Add(CameraName);
        return hash.ToHashCode();
    }
}
