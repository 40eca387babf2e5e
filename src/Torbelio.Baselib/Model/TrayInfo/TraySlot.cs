/*
 * Describes one hole position of a tray template: its grid row and column, its tray-relative
 * position in millimetres, its pixel centre in the image, and its 1-based number among the valid
 * slots. Platform coordinates are derived by adding the template origin to the tray-relative
 * position, and Newtonsoft JSON serialisation skips them. Equality compares identity, validity,
 * indices and geometry, with doubles matched within 1e-10.
 */
using System;
using Newtonsoft.Json;

namespace Torbelio.Baselib.Model.TrayInfo;

public class TraySlot : IEquatable<TraySlot>
{
    /// <summary>
    /// Each slot gets a fresh GUID in "N" format; Clone copies it, so a cloned slot equals its
    /// source.
    /// </summary>
    public String Id { get; set; } = Guid.NewGuid().ToString("N");
    public string TemplateId { get; set; } = string.Empty;

    #region 基础坐标属性

    /// <summary>
    /// 原点在治具上的X坐标
    /// </summary>
    public double OriginXOnPlatform { get; set; }

    /// <summary>
    /// 原点在治具上的Y坐标	
    /// </summary>
    public double OriginYOnPlatform { get; set; }

    /// <summary>
    /// 料盘有效槽位为true，无效为false
    /// </summary>
    public bool IsValid { get; set; } = true;

    /// <summary>
    /// 相对于料盘的有效槽位索引，无效槽位为-1，实际序号从1开始
    /// </summary>
    public int IndexOfValid { get; set; } = 1;

    /// <summary>
    /// 相对于治具的槽位圆心X坐标（单位：像素）
    /// </summary>
    public int CenterInImageX { get; set; } = -1;

    /// <summary>
    /// 相对于治具的槽位圆心Y坐标（单位：像素）
    /// </summary>
    public int CenterInImageY { get; set; } = -1;

    /// <summary>
    /// 槽位实际直径（根据像素密度与模板直径换算的毫米值）
    /// </summary>
    public double Diameter { get; set; }

    /// <summary>
    /// 槽位圆心X坐标（相对于料盘）（单位：毫米 mm）
    /// </summary>
    public double PositionX { get; set; }

    /// <summary>
    /// 槽位圆心Y坐标（相对于料盘）（单位：毫米 mm）
    /// </summary>
    public double PositionY { get; set; }

    /// <summary>
    /// 行号（从0开始）
    /// </summary>
    public int RowIndex { get; set; }

    /// <summary>
    /// 列号（从0开始）
    /// </summary>
    public int ColumnIndex { get; set; }
    

    #endregion

    #region 坐标计算属性

    /// <summary>
    /// 槽位圆心X坐标（相对于治具）
    /// </summary>
    [JsonIgnore]
    public double PositionOnPlatformX => OriginXOnPlatform + PositionX;

    /// <summary>
    /// 槽位圆心Y坐标（相对于治具）
    /// </summary>
    [JsonIgnore]
    public double PositionOnPlatformY => OriginYOnPlatform + PositionY;    

    #endregion

    #region IEquatable<Slot> 接口实现

    /// <summary>
    /// CenterInImageX and CenterInImageY are left out, so two slots that differ only in pixel
    /// centre count as equal. Doubles are matched within an absolute tolerance of 1e-10, so
    /// diameters 4.1 and 4.1 + 1e-12 match.
    /// </summary>
    public bool Equals(TraySlot? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        return Id == other.Id &&
               TemplateId == other.TemplateId &&
               IsValid == other.IsValid &&
               IndexOfValid == other.IndexOfValid &&
               Math.Abs(Diameter - other.Diameter) < 1e-10 &&
               Math.Abs(PositionX - other.PositionX) < 1e-10 &&
               Math.Abs(PositionY - other.PositionY) < 1e-10 &&
               RowIndex == other.RowIndex &&
               ColumnIndex == other.ColumnIndex &&
               Math.Abs(OriginXOnPlatform - other.OriginXOnPlatform) < 1e-10 &&
               Math.Abs(OriginYOnPlatform - other.OriginYOnPlatform) < 1e-10;
    }

    /// <summary>
    /// Copies every stored property including the pixel centre, so the clone also satisfies Equals
    /// with its source.
    /// </summary>
    public TraySlot Clone()
    {
        return new TraySlot
               {
                   Id = Id,
                   TemplateId = TemplateId,
                   IsValid = IsValid,
                   IndexOfValid = IndexOfValid,
                   Diameter = Diameter,
                   PositionX = PositionX,
                   PositionY = PositionY,
                   RowIndex = RowIndex,
                   ColumnIndex = ColumnIndex,
                   OriginXOnPlatform = OriginXOnPlatform,
                   OriginYOnPlatform = OriginYOnPlatform,
                   CenterInImageX = CenterInImageX,
                   CenterInImageY = CenterInImageY,
               };
    }

    public override bool Equals(object? obj)
    {
        // A null argument or one that is not a TraySlot becomes null through "as", and the typed
        // Equals then returns false.
        return Equals(obj as TraySlot);
    }

    public override int GetHashCode()
    {
        // Hashes only Id and TemplateId, which Equals also requires to match, so equal slots share
        // a hash code even when their doubles differ within the tolerance.
        return HashCode.Combine(Id, TemplateId);
    }

    #endregion
}
