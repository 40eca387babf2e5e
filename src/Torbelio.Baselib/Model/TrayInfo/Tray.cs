/*
 * A tray instance built from a TrayTemplate for one workstation. The constructor copies the
 * template's dimensions and creates one Workpiece for each valid slot, linked back through the
 * tray's Id. Attributes mark Id as the key and TemplateId and WorkstationId as required, and they
 * keep InnerHeight, InnerWidth and WorkpieceCount out of the mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Utils;

namespace Torbelio.Baselib.Model.TrayInfo;

public sealed class Tray
{
    /// <summary>
    /// Generated once as a 32-character GUID without hyphens ("N" format) and init-only, so it
    /// cannot change after construction.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Key]
    public string Id { get; init; } = Guid.NewGuid().ToString("N");

    public string Model { get; set; } = string.Empty;

    public TrayType TrayType { get; set; } = TrayType.Clamping;
    
    public double OuterHeight { get; set; } = 98;
    
    public double OuterWidth { get; set; } = 85;

    public double OuterThickness { get; set; } = 8;

    /// <summary>
    /// Because of NotMapped, the inner sizes copied from the template are kept in memory but not
    /// stored with the tray.
    /// </summary>
    [NotMapped]
    public double InnerHeight { get; set; }
    
    [NotMapped]
    public double InnerWidth { get; set; }
    
    public double Diameter { get; set; }
    public double EffectiveArea { get; set; } = 3;

    [global::System.ComponentModel.DataAnnotations.Required]
    public string TemplateId { get; set; } = string.Empty;

    [global::System.ComponentModel.DataAnnotations.Required]
    public int WorkstationId { get; set; }
    
    [NotMapped]
    public int WorkpieceCount => Workpieces.Count;

    public List<Workpiece> Workpieces { get; set; } = [];

    public TrayStatus Status { get; set; } = TrayStatus.Pending;
    /// <summary>
    /// Set in UTC when the object is built.
    /// </summary>
    public DateTime CreatedTime { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Workpieces are copied one by one, so editing the copy's list or items leaves this tray
    /// untouched. The clone keeps the TemplateId of its template.
    /// </summary>
    public Tray Clone()
    {
        return new Tray
               {
                   Id = Id,
                   TemplateId = TemplateId,
                   WorkstationId = WorkstationId,
                   Model = Model,
                   TrayType = TrayType,
                   OuterHeight = OuterHeight,
                   OuterWidth = OuterWidth,
                   OuterThickness = OuterThickness,
                   InnerHeight = InnerHeight,
                   InnerWidth = InnerWidth,
                   Diameter = Diameter,
                   EffectiveArea = EffectiveArea,
                   Status = Status,
                   CreatedTime = CreatedTime,
                   Workpieces = Workpieces.Select(wp => wp.Clone()).ToList(),
               };
    }

    public Tray()
    {
    }

    /// <summary>
    /// Id already holds its generated value when this body runs, because property initializers run
    /// first; the workpieces below use it as their TrayId.
    /// </summary>
    public Tray(TrayTemplate template, int workstationId) : this()
    {
        TemplateId = template.Id;
        Model = template.Model;
        TrayType = template.TrayType;
        OuterHeight = template.OuterHeight;
        OuterWidth = template.OuterWidth;
        OuterThickness = template.OuterThickness;
        InnerHeight = template.InnerHeight;
        InnerWidth = template.InnerWidth;
        Diameter = template.Diameter;
        EffectiveArea = template.EffectiveArea;

        WorkstationId = workstationId;
        Status = TrayStatus.Pending;

        // Skips invalid slots and keeps the template's slot order, and each workpiece takes its
        // Index from the slot's IndexOfValid; a template with 144 slots of which 2 are invalid
        // yields 142 workpieces.
        Workpieces = template.Slots

                             .Where(slot => slot.IsValid)
                             .Select(slot => new Workpiece(Id, slot))
                             .ToList();
    }
}
