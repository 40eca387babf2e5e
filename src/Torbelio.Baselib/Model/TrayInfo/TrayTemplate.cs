/*
 * Defines a tray layout through its grid size, hole diameter, pitches, outer size and movement
 * pattern, together with the list of TraySlot entries built from it. RegenerateSlots rebuilds that
 * list from scratch with every slot valid. UpdateSlots keeps the existing slots, renumbering the
 * valid ones and recomputing their tray positions, and SetSlotValid changes one slot and then
 * calls UpdateSlots. Offsets and inner sizes are computed from TrayUtils on each read and are
 * marked to be neither mapped nor serialised. Both slot passes walk column by column and reverse
 * the rows of odd columns for the two serpentine patterns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Utils;

namespace Torbelio.Baselib.Model.TrayInfo;

public class TrayTemplate
{
    #region 数据表已有属性

    /// <summary>
    /// Generated as a GUID without hyphens; RegenerateSlots copies it into each slot's TemplateId,
    /// and Clone keeps it.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Key]
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    [global::System.ComponentModel.DataAnnotations.Required]
    [StringLength(64)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 料盘布局类型（六角排列/直列排列）
    /// </summary>
    public TrayLayoutType LayoutType { get; set; } = TrayLayoutType.Hexagonal;

    /// <summary>
    /// 料盘X轴起终坐标偏移量（物理坐标单位：毫米 mm）
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public double OffsetX => TrayUtils.CalculateOffsetX(LayoutType, MovementPattern, PitchX);

    /// <summary>
    /// 料盘Y轴起终坐标偏移量（物理坐标单位：毫米 mm）
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public double OffsetY => TrayUtils.CalculateOffsetY(LayoutType, MovementPattern, PitchY);

    /// <summary>
    /// 料盘有效区高度
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public double InnerHeight => TrayUtils.CalculateInnerHeight(Rows, Diameter, PitchY, OffsetY, LayoutType);

    /// <summary>
    /// 料盘有效区宽度
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public double InnerWidth => TrayUtils.CalculateInnerWidth(Columns, Diameter, PitchX, OffsetX, LayoutType);

    /// <summary>
    /// 采集过来的图像Y轴偏移量（单位：pixel）相对于Y轴负方向
    /// </summary>
    public double EdgeThicknessY => (OuterHeight - InnerHeight) / 2;

    /// <summary>
    /// 采集过来的图像X轴偏移量（单位：pixel）相对于X轴正方向
    /// </summary>
    public double EdgeThicknessX => (OuterWidth - InnerWidth) / 2;

    /// <summary>
    /// 料盘型号
    /// </summary>
    [StringLength(64)]
    public string Model { get; set; } = string.Empty;

    /// <summary>
    /// 料盘材质类型（耐高温/普通）
    /// </summary>
    public TrayType TrayType { get; set; } = TrayType.Clamping;


    /// <summary>
    /// 料盘行数（从 1 开始）
    /// </summary>
    [Range(1, 128)]
    public int Rows { get; set; } = 12;

    /// <summary>
    /// 料盘列数（从 1 开始）
    /// </summary>
    [Range(1, 128)]
    public int Columns { get; set; } = 12;

    /// <summary>
    /// 料盘高度（摄像头中实际像素高度）
    /// </summary>
    [Range(0, 1000)]
    public double OuterHeight { get; set; } = 98;

    /// <summary>
    /// 料盘宽度（摄像头中实际像素宽度）
    /// </summary>
    [Range(0, 1000)]
    public double OuterWidth { get; set; } = 85;

    /// <summary>
    /// Tray thickness, limited by its Range attribute to 0 to 100; a Tray built from this template
    /// copies it.
    /// </summary>
    [Range(0, 100)]
    public double OuterThickness { get; set; } = 8;

    /// <summary>
    /// 外凸厚度，凸出外边框以外的厚度，单位 mm
    /// </summary>
    [Range(0, 10)]
    public double OuterDepth { get; set; } = 2;

    /// <summary>
    /// 孔的直径（单位 mm）
    /// </summary>
    [Range(0, 100)]
    public double Diameter { get; set; } = 4.1;

    /// <summary>
    /// 孔设计面积（单位 ㎟）
    /// </summary>
    [Range(0, 100)]
    public double EffectiveArea { get; set; } = 3;

    /// <summary>
    /// 料盘X轴间距（单位：mm）
    /// </summary>
    [Range(0, 100)]
    public double PitchX { get; set; } = 6.5;

    /// <summary>
    /// 料盘Y轴间距（单位：mm）
    /// </summary>
    [Range(0, 100)]
    public double PitchY { get; set; } = 7.5;

    /// <summary>
    ///  运动方式（蛇形/逐列）
    /// </summary>
    public MovementPattern MovementPattern { get; set; } = MovementPattern.YSerpentine;
    

    /// <summary>
    /// List order matches the walk order only right after RegenerateSlots, because UpdateSlots
    /// renumbers slots without reordering them; code that needs walk order sorts by IndexOfValid,
    /// as ValidSlots and GetValidSlot do.
    /// </summary>
    public List<TraySlot> Slots { get; set; } = [];

    /// <summary>
    /// 起始左上角在治具上的位置，编辑中可修改，保存时生成所有
    /// </summary>
    public double OriginXOnPlatform { get; set; }

    /// <summary>
    /// 起始左上角在治具上的位置，编辑中可修改，保存时生成所有
    /// </summary>
    public double OriginYOnPlatform { get; set; }

    /// <summary>
    /// Counts every slot, valid or not.
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public int SlotCount => Slots.Count;

    [JsonIgnore]
    [NotMapped]
    public int ValidSlotCount => Slots.Count(s => s.IsValid);

    /// <summary>
    /// Builds a new list sorted by IndexOfValid on each read; changing that list leaves Slots
    /// unchanged, although the slot objects themselves are shared.
    /// </summary>
    [JsonIgnore]
    [NotMapped]
    public List<TraySlot> ValidSlots => Slots.Where(s => s.IsValid).OrderBy(s => s.IndexOfValid).ToList();

    #endregion

    #region 方法

    /// <summary>
    /// 设置指定位置槽位的有效状态
    /// </summary>
    public void SetSlotValid(int row, int col, bool valid)
    {
        // Finds the slot by grid position; when nothing matches, for example before any slots are
        // generated, nothing changes and no renumbering happens.
        var slot = Slots.FirstOrDefault(s => s.RowIndex == row && s.ColumnIndex == col);
        if (slot == null) return;

        slot.IsValid = valid;
        // Renumbering after the change keeps IndexOfValid contiguous; invalidating the second slot
        // in walk order moves every later valid slot down by one.
        UpdateSlots();
    }

    /// <summary>
    /// 通过有效索引位置获取槽位
    /// </summary>
    public TraySlot? GetValidSlot(int validIndex)
    {
        // validIndex is 1-based; 0 or a negative value skips nothing and returns the first valid
        // slot, and a value above the valid count returns null.
        return Slots
               .Where(s => s.IsValid)
               .OrderBy(s => s.IndexOfValid)
               .Skip(validIndex - 1)
               .FirstOrDefault();
    }

    /// <summary>
    /// 根据运动方式更新槽位坐标（不重新生成）
    /// </summary>
    public void UpdateSlots()
    {
        // Holds the next IndexOfValid, starting at 1 and advanced only when a valid slot is
        // numbered.
        var currentValidIndex = 1;

        var rows = Enumerable.Range(0, Rows).ToList();
        for (int col = 0; col < Columns; col++)
        {
            // Both serpentine patterns reverse the row order on odd columns; any other pattern
            // walks each column from row 0.
            IEnumerable<int> rowSeq = (MovementPattern.YSerpentine.Equals(MovementPattern) ||
                                       MovementPattern.XSerpentine.Equals(MovementPattern)) && col % 2 == 1
                                          ? rows.AsEnumerable().Reverse()
                                          : rows;
            foreach (var row in rowSeq)
            {
                // A grid position without a slot is skipped, so a row or column added since the
                // last RegenerateSlots gets no slot here.
                var slot = Slots.FirstOrDefault(s => s.RowIndex == row && s.ColumnIndex == col);
                if (slot == null) continue;

                // Example with 3 rows, 2 columns, YSerpentine and slot (row 1, col 0) invalid:
                // column 0 gives rows 0, 1, 2 the numbers 1, -1, 2, then column 1 walks rows 2, 1,
                // 0 and gives them 3, 4, 5.
                slot.IndexOfValid = slot.IsValid ? currentValidIndex++ : -1;
                // Positions are recomputed from the current diameter, pitches, outer size and
                // offsets, so existing slots move after those change; each slot's own Diameter and
                // origin are not rewritten here.
                slot.PositionX = TrayUtils.CalculateSlotXOnTray(row, col, Columns, Diameter, PitchX, OuterWidth, OffsetX, LayoutType);
                slot.PositionY = TrayUtils.CalculateSlotYOnTray(row, col, Rows, Diameter, PitchY, OuterHeight, OffsetY, LayoutType);
            }
        }
    }

    /// <summary>
    /// 重新生成槽位坐标（会重置有效性）
    /// </summary>
    public void RegenerateSlots()
    {
        // Drops every existing slot along with its Id and validity flag; each new slot gets a
        // fresh Id from TraySlot's initializer.
        Slots.Clear();

        for (int col = 0; col < Columns; col++)
        {
            var rows = Enumerable.Range(0, Rows).ToList();
            // YSerpentine and XSerpentine each reverse the odd columns here, which gives the same
            // walk as UpdateSlots.
            if (MovementPattern == MovementPattern.YSerpentine && col % 2 == 1)
            {
                rows.Reverse();
            }

            if (MovementPattern == MovementPattern.XSerpentine)
            {
                rows = col % 2 == 1
                           ? rows.AsEnumerable().Reverse().ToList()
                           : rows;
            }

            
            
            // Every new slot starts valid and takes the template's current Id, origin and
            // Diameter; its positions come from the same TrayUtils calls that UpdateSlots uses.
            Slots.AddRange(rows.Select(row => new TraySlot
                                               {
                                                   TemplateId = Id,
                                                   OriginXOnPlatform = OriginXOnPlatform,
                                                   OriginYOnPlatform = OriginYOnPlatform,
                                                   IsValid = true,
                                                   IndexOfValid = Slots.Count + 1,
                                                   Diameter = Diameter,
                                                   ColumnIndex = col,
                                                   RowIndex = row,
                                                   PositionX = TrayUtils.CalculateSlotXOnTray(row, col, Columns, Diameter, PitchX, OuterWidth, OffsetX, LayoutType),
                                                   PositionY = TrayUtils.CalculateSlotYOnTray(row, col, Rows, Diameter, PitchY, OuterHeight, OffsetY, LayoutType)
                                               }));
        }
    }

    /// <summary>
    /// 克隆模板（包含所有槽位）
    /// </summary>
    public TrayTemplate Clone()
    {
        // Copies the stored settings and keeps the same Id; the computed values need no copy
        // because they are recalculated from these settings.
        var clone = new TrayTemplate
                    {
                        Id = Id,
                        Name = Name,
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
                        EffectiveArea = EffectiveArea,
                        PitchX = PitchX,
                        PitchY = PitchY,
                        OriginXOnPlatform = OriginXOnPlatform,
                        OriginYOnPlatform = OriginYOnPlatform,
                        Slots = []
                    };

        // Each slot is cloned together with its Id, so the copy's slots compare equal to the
        // originals but can be edited separately.
        foreach (var slot in Slots) clone.Slots.Add(slot.Clone());

        return clone;
    }

    #endregion
}
