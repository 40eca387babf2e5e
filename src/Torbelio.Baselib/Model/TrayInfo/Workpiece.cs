/*
 * Represents one item held in a tray slot, with its inspection status, size, tray-relative
 * position and material data. The slot constructor fills it from a TraySlot for a given tray, and
 * Clone copies every property, including the Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Tray;

namespace Torbelio.Baselib.Model.TrayInfo;
// -------- 单个物料 -----------------------------
public class Workpiece
{
 
    /// <summary>
    /// The 32-character limit fits the GUID in "N" format that the Id gets by default.
    /// </summary>
    [StringLength(32)]
    public string Id { get; init; } = Guid.NewGuid().ToString("N");
    
    public string? TrayId { get; set; }
    
    public int Index { get; set; } = 1;
    
    // 检测状态
    public InspectStatus Status { get; set; } = InspectStatus.NotInspected;
    
    // 直径
    public double Diameter { get; set; } = 1;
    public double Thickness { get; set; } = 1;
    
    public double PositionX { get; set; }
    public double PositionY { get; set; }

    public MaterialType MaterialType { get; set; } = MaterialType.Plastic; // 材质（Plastic/Glass）
    public string      BatchNumber { get; set; } = string.Empty; // 批次号
    /// <summary>
    /// Defaults to today's local date with no time part, unlike the UTC time that Tray uses for
    /// CreatedTime.
    /// </summary>
    public DateTime    ManufactureDate { get; set; } = DateTime.Today;
    public string?     Notes { get; set; }                       // 备注
    
    public Workpiece()
    {

    }
    
    /// <summary>
    /// Gives the item a new Id and takes Index from the slot's IndexOfValid, so an invalid slot
    /// would give -1. The position is the slot's tray-relative PositionX and PositionY, not its
    /// platform position.
    /// </summary>
    public Workpiece(string trayId,TraySlot slot) : this()
    {
        Id = Guid.NewGuid().ToString("N");
        TrayId = trayId;
        Index = slot.IndexOfValid;
        Diameter = slot.Diameter;
        PositionX = slot.PositionX;
        PositionY = slot.PositionY;
        Thickness = 1;
        Status = InspectStatus.NotInspected;
        MaterialType = MaterialType.Plastic;
        ManufactureDate = DateTime.Today;
        BatchNumber = string.Empty;
    }
    

    public Workpiece Clone()
    {
        return new Workpiece
               {
                   Id = Id,
                   TrayId = TrayId,
                   Index = Index,
                   Status = Status,
                   Diameter = Diameter,
                   Thickness = Thickness,
                   PositionX = PositionX,
                   PositionY = PositionY,
                   MaterialType = MaterialType,
                   BatchNumber = BatchNumber,
                   ManufactureDate = ManufactureDate,
                   Notes = Notes
               };
    }
}
