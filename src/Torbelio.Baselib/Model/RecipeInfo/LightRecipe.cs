/*
 * Stores the upper and lower light intensities for the light keyed by CameraId, with a copying
 * Clone and a value-based Equals.
 */
namespace Torbelio.Baselib.Model.RecipeInfo;

/// <summary>
/// 光源光学参数
/// </summary>
public class LightRecipe : IEquatable<LightRecipe>
{
    /// <summary>
    /// 光源ID
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    /// 上光源亮度（0-100）
    /// </summary>
    public double UpperLightIntensity { get; set; }

    /// <summary>
    /// 下光源亮度（0-100）
    /// </summary>
    public double LowerLightIntensity { get; set; }

    /// <summary>
    /// 克隆光源光学配方对象（深拷贝）
    /// </summary>
    /// <returns>配方副本</returns>
    public LightRecipe Clone()
    {
        // All three fields are value types, so the copy shares nothing with the source.
        LightRecipe clone = new LightRecipe
        {
            CameraId = CameraId,
            UpperLightIntensity = UpperLightIntensity,
            LowerLightIntensity = LowerLightIntensity
        };

        return clone;
    }

    public bool Equals(LightRecipe? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Unlike in CameraRecipe, the intensities must match exactly, and double.Equals also
        // treats two NaN values as equal.
        return CameraId == other.CameraId && UpperLightIntensity.Equals(other.UpperLightIntensity) && LowerLightIntensity.Equals(other.LowerLightIntensity);
    }
}
