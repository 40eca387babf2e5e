using System.ComponentModel.DataAnnotations;

namespace Torbelio.Baselib.Model.RecipeInfo;

/// <summary>
/// 纠正配方参数
/// </summary>
public class CorrectionRecipe
{
    /// <summary>
    /// A new 32-character hex id without dashes is generated per instance unless storage supplies
    /// one.
    /// </summary>
    [Key]
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    /// <summary>
    /// 配方ID
    /// </summary>
    [Required]
    public string? RecipeId { get; set; }

    /// <summary>
    /// 纠正角度 (度)
    /// </summary>
    public double Rotation { get; set; }

    /// <summary>
    /// X方向偏移 (mm)
    /// </summary>
    public double OffsetX { get; set; }

    /// <summary>
    /// Y方向偏移 (mm)
    /// </summary>
    public double OffsetY { get; set; }

    /// <summary>
    /// 缩放比例 (1.0表示不缩放)
    /// </summary>
    public double Scale { get; set; } = 1.0;
}
