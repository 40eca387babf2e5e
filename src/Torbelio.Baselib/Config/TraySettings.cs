/*
 * Describes a tray layout: grid size, outer frame dimensions, hole diameter and pitch, edge
 * thickness and platform origin. Settings are created either by the parameterless constructor, as
 * used by config binding, or from an existing TrayTemplate, where null or invalid values fall back
 * to the same defaults as the property initializers. GetDefaultTemplate copies the settings into a
 * new template and regenerates its slots, and GetDefaultTray wraps that template in a Tray. The
 * Range and StringLength attributes only take effect when a DataAnnotations validator runs; the
 * setters accept any value.
 */
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Model.TrayInfo;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config;

/// <summary>
/// 物料盘布局设置
/// </summary>
public class TraySettings : ICloneable
{
    public TraySettings()
    {
        // 默认无参构造（兼容配置文件/反序列化）
    }

    /// <summary>
    /// Copies a template field by field and replaces null or invalid values with defaults, so the
    /// result never holds a null enum or model name.
    /// </summary>
    public TraySettings(TrayTemplate template)
    {
        // Throws before any property is read, so a null template never yields a partly filled
        // instance.
        ArgumentNullException.ThrowIfNull(template);

        LayoutType = template.LayoutType ?? TrayLayoutType.Hexagonal;
        MovementPattern = template.MovementPattern ?? MovementPattern.YSerpentine;
        Model = template.Model ?? string.Empty;
        TrayType = template.TrayType ?? TrayType.Clamping;
        // Only values of 0 or less fall back: Rows = -3 gives 12, while Rows = 200 is kept because
        // the [Range(1, 128)] limit is not checked here.
        Rows = template.Rows > 0 ? template.Rows : 12;
        Columns = template.Columns > 0 ? template.Columns : 12;
        // Unlike Rows and Columns, zero is accepted and only negatives fall back: OuterDepth = 0
        // stays 0, and -1 becomes 2.0.
        OuterHeight = template.OuterHeight >= 0 ? template.OuterHeight : 98.0;
        OuterWidth = template.OuterWidth >= 0 ? template.OuterWidth : 85.0;
        OuterThickness = template.OuterThickness >= 0 ? template.OuterThickness : 8.0;
        OuterDepth = template.OuterDepth >= 0 ? template.OuterDepth : 2.0;
        Diameter = template.Diameter >= 0 ? template.Diameter : 4.1;
        PitchX = template.PitchX >= 0 ? template.PitchX : 6.5;
        PitchY = template.PitchY >= 0 ? template.PitchY : 7.5;
        // Origins and edge thicknesses are copied without any check, so negative values pass
        // through and replace the initializer default of 1 for edge thickness.
        OriginXOnPlatform = template.OriginXOnPlatform;
        OriginYOnPlatform = template.OriginYOnPlatform;
        EdgeThicknessX = template.EdgeThicknessX;
        EdgeThicknessY = template.EdgeThicknessY;
    }

    /// <summary>
    /// 布局类型（如矩阵、蜂窝、交错等）
    /// </summary>
    public TrayLayoutType LayoutType { get; set; } = TrayLayoutType.Hexagonal;

    /// <summary>
    /// 扫描/搬运时的运动轨迹模式（点对点、往返等）
    /// </summary>
    public MovementPattern MovementPattern { get; set; } = MovementPattern.YSerpentine;

    /// <summary>
    /// 物料盘型号名称
    /// </summary>
    [StringLength(64)]
    public string Model { get; set; } = string.Empty;

    /// <summary>
    /// 物料盘材质
    /// </summary>
    public TrayType TrayType { get; set; } = TrayType.Clamping;

    /// <summary>
    /// 行数
    /// </summary>
    [Range(1, 128)]
    public int Rows { get; set; } = 12;

    /// <summary>
    /// 列数
    /// </summary>
    [Range(1, 128)]
    public int Columns { get; set; } = 12;

    /// <summary>
    /// 外框高度
    /// </summary>
    [Range(0, 1000)]
    public double OuterHeight { get; set; } = 98;

    /// <summary>
    /// 外框宽度
    /// </summary>
    [Range(0, 1000)]
    public double OuterWidth { get; set; } = 85;

    /// <summary>
    /// 外框厚度
    /// </summary>
    [Range(0, 100)]
    public double OuterThickness { get; set; } = 8;

    /// <summary>
    /// 外框深度
    /// </summary>
    [Range(0, 10)]
    public double OuterDepth { get; set; } = 2;

    /// <summary>
    /// 孔径
    /// </summary>
    [Range(0, 100)]
    public double Diameter { get; set; } = 4.1;

    /// <summary>
    /// X轴孔间距
    /// </summary>
    [Range(0, 100)]
    public double PitchX { get; set; } = 6.5;

    /// <summary>
    /// Y轴孔间距
    /// </summary>
    [Range(0, 100)]
    public double PitchY { get; set; } = 7.5;

    /// <summary>
    /// X轴边距厚度
    /// </summary>
    public double EdgeThicknessX { get; set; } = 1;

    /// <summary>
    /// Y轴边距厚度
    /// </summary>
    public double EdgeThicknessY { get; set; } = 1;

    /// <summary>
    /// 相对平台原点X偏移量
    /// </summary>
    public double OriginXOnPlatform { get; set; }

    /// <summary>
    /// 相对平台原点Y偏移量
    /// </summary>
    public double OriginYOnPlatform { get; set; }

    /// <summary>
    /// 获取内部高度 = 外部高度 - 2 × Y轴边距厚度
    /// </summary>
    [JsonIgnore]
    public double InnerHeight => OuterHeight - EdgeThicknessY * 2;

    /// <summary>
    /// 获取内部宽度 = 外部宽度 - 2 × X轴边距厚度
    /// </summary>
    [JsonIgnore]
    public double InnerWidth => OuterWidth - EdgeThicknessX * 2;

    /// <summary>
    /// 支持深拷贝克隆
    /// </summary>
    object ICloneable.Clone() => Clone();

    /// <summary>
    /// 默认物料盘模板
    /// </summary>
    /// <returns>默认模板</returns>
    public TrayTemplate GetDefaultTemplate()
    {
        // Model is copied into the template; TrayTemplate derives its edge thicknesses from the
        // outer and inner sizes.
        var template = new TrayTemplate()
        {
            Model = Model,
            Rows = Rows,
            Columns = Columns,
            PitchX = PitchX,
            PitchY = PitchY,
            OuterHeight = OuterHeight,
            OuterWidth = OuterWidth,
            OuterThickness = OuterThickness,
            OuterDepth = OuterDepth,
            Diameter = Diameter,
            OriginXOnPlatform = OriginXOnPlatform,
            OriginYOnPlatform = OriginYOnPlatform,
            TrayType = TrayType,
            LayoutType = LayoutType,
            MovementPattern = MovementPattern,
        };
        // Runs after the object initializer has assigned every field, so regeneration sees the
        // copied rows, columns, pitches and layout.
        template.RegenerateSlots();
        // Each call returns a new template, and changing it leaves these settings untouched.
        return template;
    }

    /// <summary>
    /// 构造一个默认物料盘对象，包括布局、编号、原点偏移等
    /// </summary>
    /// <param name="index">布局配方编号</param>
    /// <returns>完整构造的默认物料盘对象</returns>
    public Tray GetDefaultTray(int index)
    {
        // A new template is built on every call, so trays from successive calls never share a
        // template instance.
        var template = GetDefaultTemplate();
        // The index goes straight to the Tray constructor; these settings never store it.
        return new Tray(template, index);
    }

    /// <summary>
    /// 克隆一份配置，写超级简单，但注意枚举和字符串是值拷贝
    /// </summary>
    public TraySettings Clone()
    {
        // Copies all 17 stored properties into an instance made by the parameterless constructor.
        // InnerHeight and InnerWidth are recomputed from the copied values, and the explicit
        // ICloneable.Clone routes here.
        return new TraySettings
        {
            LayoutType = LayoutType,
            MovementPattern = MovementPattern,
            Model = Model,
            TrayType = TrayType,
            Rows = Rows,
            Columns = Columns,
            OuterHeight = OuterHeight,
            OuterWidth = OuterWidth,
            OuterThickness = OuterThickness,
            OuterDepth = OuterDepth,
            Diameter = Diameter,
            PitchX = PitchX,
            PitchY = PitchY,
            OriginXOnPlatform = OriginXOnPlatform,
            OriginYOnPlatform = OriginYOnPlatform,
            EdgeThicknessX = EdgeThicknessX,
            EdgeThicknessY = EdgeThicknessY,
        };
    }
}
