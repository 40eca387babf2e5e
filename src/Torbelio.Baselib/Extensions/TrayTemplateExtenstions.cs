/*
 * Copies a tray template's layout, dimensions, platform origin and motion settings into a new
 * TemplateInfo and adds the caller's millimetres-per-pixel scale.
 */
using Torbelio.Baselib.Model.TrayInfo;

namespace Torbelio.Baselib.Extensions;

/// <summary>
/// 托盘模板扩展方法
/// </summary>
public static class TrayTemplateExtenstions
{
    /// <summary>
    /// 将托盘模板转换为模板信息
    /// </summary>
    /// <param name="template">托盘模板</param>
    /// <param name="unitPixelSize">单位像素尺寸（mm/px），默认 0</param>
    /// <returns>模板信息实例</returns>
    public static TemplateInfo ToTemplateInfo(this TrayTemplate template, double unitPixelSize = 0)
    {
        // Zero, the default, is accepted and stored as it is. Only a negative scale throws, and it
        // does so before anything is built.
        if (unitPixelSize < 0)
            throw new ArgumentException("unitPixelSize 不能为负（mm/px）");

        // Diameter, PitchX and PitchY move into the Mm-suffixed properties, while every other
        // copied value keeps its name. Members not listed here keep TemplateInfo's own initial
        // values.
        return new TemplateInfo
        {
            Model            = template.Model,
            Rows             = template.Rows,
            Columns          = template.Columns,
            SlotCount        = template.SlotCount,
            UnitPixelSize    = unitPixelSize,
            DiameterMm       = template.Diameter,
            PitchXMm         = template.PitchX,
            PitchYMm         = template.PitchY,
            OuterHeight      = template.OuterHeight,
            OuterWidth       = template.OuterWidth,
            OuterThickness   = template.OuterThickness,
            OriginXOnPlatform = template.OriginXOnPlatform,
            OriginYOnPlatform = template.OriginYOnPlatform,
            LayoutType       = template.LayoutType,
            MovementPattern  = template.MovementPattern,
        };
    }
}
