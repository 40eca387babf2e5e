/*
 * Defines a production recipe made of product and material settings, the tray template it uses,
 * and per-camera and per-light optical settings keyed by integer id. The TrayTemplate setter keeps
 * TrayTemplateId in step with any template assigned to it. Clone builds a copy that keeps the same
 * Id and duplicates the nested recipes and the template.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Model.TrayInfo;
using System.ComponentModel.DataAnnotations;

namespace Torbelio.Baselib.Model.RecipeInfo;

/// <summary>
/// 配方数据模型类
/// </summary>
public class Recipe
{
    /// <summary>
    /// 配方ID
    /// </summary>
    [Key]
    public string Id { get; init; } = Guid.NewGuid().ToString("N");

    /// <summary>
    /// 配方名称
    /// </summary>
    [StringLength(100)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 描述
    /// </summary>
    [StringLength(512)]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// 配方状态
    /// </summary>
    public DocumentStatus Status { get; set; } = DocumentStatus.Draft;

    /// <summary>
    /// 产品名称
    /// </summary>
    public string ProductName { get; set; } = string.Empty;

    /// <summary>
    /// 材质类型
    /// </summary>
    public MaterialType MaterialType { get; set; } = MaterialType.Plastic;

    /// <summary>
    /// 滴墨量 pL
    /// </summary>
    public double TargetDropSize { get; set; } = 50.0;

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; } = DateTime.Now;

    /// <summary>
    /// 更新时间
    /// </summary>
    public DateTime UpdateTime { get; set; } = DateTime.Now;

    /// <summary>
    /// 料盘模板ID
    /// </summary>
    public string? TrayTemplateId { get; set; }

    /// <summary>
    /// 料盘模板
    /// </summary>
    private TrayTemplate? _trayTemplate;
    public virtual TrayTemplate? TrayTemplate
    {
        get => _trayTemplate;
        set
        {
            _trayTemplate = value;
            // Assigning null clears only the template reference, and TrayTemplateId keeps its last
            // value, so the id can still name a template that is not loaded.
            if (value != null)
            {
                TrayTemplateId = value.Id;
            }
        }
    }

    /// <summary>
    /// 相机光学参数
    /// </summary>
    public Dictionary<int, CameraRecipe> CameraRecipes { get; set; } = [];

    /// <summary>
    /// 光源光学参数
    /// </summary>
    public Dictionary<int, LightRecipe> LightRecipes { get; set; } = [];

    /// <summary>
    /// 克隆配方对象
    /// </summary>
    /// <returns>配方副本</returns>
    public Recipe Clone()
    {
        // A loaded template's Id takes precedence over the stored TrayTemplateId, so the copy
        // refers to the template that is actually attached.
        string? trayTemplateId = TrayTemplate != null ? TrayTemplate.Id : TrayTemplateId;

        // 深拷贝相机配方字典
        var cameraRecipesClone = new Dictionary<int, CameraRecipe>();
        foreach (KeyValuePair<int, CameraRecipe> kvp in CameraRecipes)
        {
            // Keys are kept and each value is cloned, so editing a camera recipe in the copy
            // leaves the source unchanged. A null value here would throw.
            cameraRecipesClone[kvp.Key] = kvp.Value.Clone();
        }

        // 深拷贝光源配方字典
        var lightRecipesClone = new Dictionary<int, LightRecipe>();
        foreach (KeyValuePair<int, LightRecipe> kvp in LightRecipes)
        {
            lightRecipesClone[kvp.Key] = kvp.Value.Clone();
        }

        // In the initializer, TrayTemplateId is set first and the TrayTemplate setter runs after
        // it. A non-null cloned template therefore overwrites the id with its own Id.
        var clone = new Recipe()
        {
            Id = Id,
            Name = Name,
            Description = Description,
            Status = Status,
            ProductName = ProductName,
            MaterialType = MaterialType,
            TargetDropSize = TargetDropSize,
            CreateTime = CreateTime,
            UpdateTime = UpdateTime,
            TrayTemplateId = trayTemplateId,
            TrayTemplate = TrayTemplate?.Clone(),
            CameraRecipes = cameraRecipesClone,
            LightRecipes = lightRecipesClone
        };

        return clone;
    }
}
