using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Model.TrayInfo;

namespace Torbelio.Baselib.Config.Common;

/// <summary>
///     料盘设置类
///     <remarks>封装料盘行列数、尺寸、间距等参数及校验规则</remarks>
///     <remarks>Encapsulates tray settings with validation rules</remarks>
/// </summary>
public class TraySettings : ICloneable
{
    #region 基础配置属性 / Base Configuration Properties

    /// <summary>
    ///     料盘布局类型
    /// </summary>
    public TrayLayoutType LayoutType { get; set; } = TrayLayoutType.Hexagonal;

    /// <summary>
    ///     料盘移动模式
    /// </summary>
    public MovementPattern MovementPattern { get; set; } = MovementPattern.YSerpentine;

    /// <summary>
    ///     料盘型号
    /// </summary>
    /// <remarks>如："17-12x12"</remarks>
    [StringLength(64)]
    public string Model { get; set; } = string.Empty;

    /// <summary>
    ///     料盘类型
    /// </summary>
    /// <remarks>如：夹持式或排放式（"Clamping"）</remarks>
    public TrayType TrayType { get; set; } = TrayType.Clamping;

    /// <summary>
    ///     行数（范围：1-128）
    /// </summary>
    /// <remarks>如：12</remarks>
    [Range(1, 128)]
    public int Rows { get; set; } = 12;

    /// <summary>
    ///     列数（范围：1-128）
    /// </summary>
    /// <remarks>如：12</remarks>
    [Range(1, 128)]
    public int Columns { get; set; } = 12;

    #endregion

    #region 尺寸参数验证 / Dimension Validation

    /// <summary>
    ///     料盘外部高度（单位：mm）
    /// </summary>
    /// <remarks>范围：0-1000mm</remarks>
    [Range(0, 1000)]
    public double OuterHeight { get; set; } = 98;

    /// <summary>
    ///     料盘外部宽度（单位：mm）
    /// </summary>
    /// <remarks>范围：0-1000mm</remarks>
    [Range(0, 1000)]
    public double OuterWidth { get; set; } = 85;

    /// <summary>
    ///     料盘外部厚度（单位：mm）
    /// </summary>
    /// <remarks>范围：0-100mm</remarks>
    [Range(0, 100)]
    public double OuterThickness { get; set; } = 8;

    /// <summary>
    ///     料盘外部深度（单位：mm）
    /// </summary>
    /// <remarks>范围：0-10mm</remarks>
    [Range(0, 10)]
    public double OuterDepth { get; set; } = 2;

    /// <summary>
    ///     孔径直径（单位：mm）
    /// </summary>
    /// <remarks>范围：0-100mm</remarks>
    [Range(0, 100)]
    public double Diameter { get; set; } = 4.1;

    /// <summary>
    ///     料盘孔径中心水平间距（单位：mm）
    /// </summary>
    /// <remarks>范围：0-100mm</remarks>
    [Range(0, 100)]
    public double PitchX { get; set; } = 6.5;

    /// <summary>
    ///     料盘孔径中心垂直间距（单位：mm）
    /// </summary>
    /// <remarks>范围：0-100mm</remarks>
    [Range(0, 100)]
    public double PitchY { get; set; } = 7.5;

    /// <summary>
    ///     料盘边缘水平间距（单位：mm）
    /// </summary>
    public double EdgeThicknessX { get; set; } = 1;

    /// <summary>
    ///     料盘边缘垂直间距（单位：mm）
    /// </summary>
    public double EdgeThicknessY { get; set; } = 1;

    #endregion

    public TraySettings()
    {
    }

    /// <summary>
    /// Builds settings from a stored template, falling back to the defaults when a field is null or
    /// out of range. Rows and Columns need to be positive, while the sizes accept zero and only
    /// negative values fall back. Origin and edge thickness are copied without any check.
    /// </summary>
    public TraySettings(TrayTemplate template)
    {
        // A null template throws before any field is read, so a half-built instance is never
        // returned.
        ArgumentNullException.ThrowIfNull(template);
        LayoutType = template.LayoutType ?? TrayLayoutType.Hexagonal;
        MovementPattern = template.MovementPattern ?? MovementPattern.YSerpentine;
        Model = template.Model ?? string.Empty;
        TrayType = template.TrayType ?? TrayType.Clamping;
        // A zero or negative row count becomes 12, so a template that leaves Rows unset gives a
        // 12-row tray.
        Rows = template.Rows > 0 ? template.Rows : 12;
        Columns = template.Columns > 0 ? template.Columns : 12;
        // Zero is kept because the [Range] attributes on the sizes allow 0, while -1 becomes the
        // default 98.
        OuterHeight = template.OuterHeight >= 0 ? template.OuterHeight : 98;
        OuterWidth = template.OuterWidth >= 0 ? template.OuterWidth : 85;
        OuterThickness = template.OuterThickness >= 0 ? template.OuterThickness : 8;
        OuterDepth = template.OuterDepth >= 0 ? template.OuterDepth : 2;
        Diameter = template.Diameter >= 0 ? template.Diameter : 4.1;
        PitchX = template.PitchX >= 0 ? template.PitchX : 6.5;
        PitchY = template.PitchY >= 0 ? template.PitchY : 7.5;
        OriginXOnPlatform = template.OriginXOnPlatform;
        OriginYOnPlatform = template.OriginYOnPlatform;
        // Edge thickness has no range or sign check here, so InnerHeight and InnerWidth can exceed
        // the outer size or go negative.
        EdgeThicknessX = template.EdgeThicknessX;
        EdgeThicknessY = template.EdgeThicknessY;
    }

    /// <summary>
    ///     料盘中心点在 XY 平台上的 X 偏移量
    /// </summary>
    /// <remarks>如：0.0 为 XY 平台的零位</remarks>
    public double OriginXOnPlatform { get; set; }

    /// <summary>
    ///     料盘中心点在 XY 平台上的 Y 偏移量
    /// </summary>
    /// <remarks>如：0.0 为 XY 平台的零位</remarks>
    public double OriginYOnPlatform { get; set; }

    /// <summary>
    ///     计算料盘内部高度
    /// </summary>
    /// <remarks>内部高度等于外部高度减去边缘垂直间距的两倍</remarks>
    [JsonIgnore]
    public double InnerHeight => OuterHeight - (EdgeThicknessY * 2);

    /// <summary>
    ///     计算料盘内部宽度
    /// </summary>
    /// <remarks>内部宽度等于外部宽度减去边缘水平间距的两倍</remarks>
    [JsonIgnore]
    public double InnerWidth => OuterWidth - (EdgeThicknessX * 2);

    /// <summary>
    /// The explicit ICloneable member forwards to the typed Clone, so both paths copy the same
    /// fields.
    /// </summary>
    object ICloneable.Clone()
    {
        return Clone();
    }

    /// <summary>
    /// Builds a template with regenerated slots from the current settings, Model included;
    /// TrayTemplate derives EdgeThicknessX and EdgeThicknessY from its sizes.
    /// </summary>
    public TrayTemplate GetDefaultTemplate()
    {
        var template = new TrayTemplate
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
            MovementPattern = MovementPattern
        };
        // Slots are regenerated after every geometry field is assigned, so the slot layout follows
        // these rows, pitches and layout type.
        template.RegenerateSlots();
        return template;
    }

    /// <summary>
    /// Create a default instance of the tray
    /// </summary>
    public Tray GetDefaultTray(int index)
    {
        // Each call builds a fresh template, so trays created with different indexes do not share
        // one template instance.
        var template = GetDefaultTemplate();
        return new Tray(template, index);
    }
    /// <summary>
    ///     克隆 料盘尺寸设置
    /// </summary>
    /// <returns> 克隆后的 料盘设置对象 </returns>
    public TraySettings Clone()
    {
        // Copies every settable property field by field, so a property added to this class also
        // has to be added here or clones will silently drop it.
        var clone = new TraySettings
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
            EdgeThicknessY = EdgeThicknessY
        };
        return clone;
    }
}
