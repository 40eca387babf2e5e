/*
 * Checks tray geometry and model types against hand-worked numbers. A template lays out
 * serpentine-numbered slots inside a tray, and trays build their workpieces from its valid slots.
 * Templates convert between millimetres and pixels. Recipes and parameter objects are cloned,
 * compared and set by property name.
 */
using Torbelio.Baselib.Config.Common;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Extensions;
using Torbelio.Baselib.Model.Optics;
using Torbelio.Baselib.Model.RecipeInfo;
using Torbelio.Baselib.Model.TrayInfo;
using Torbelio.Baselib.Utils;

namespace Torbelio.Baselib.Tests;

public class TrayTests
{
    // 3 rows × 2 columns, pitches 10 (X) and 20 (Y), slots 8 wide, tray 40 × 70.
    private static TrayTemplate Template(TrayLayoutType? layout = null) => new()
    {
        Name = "small", Model = "M1", LayoutType = layout ?? TrayLayoutType.Orthogonal, MovementPattern = MovementPattern.YSerpentine,
        Rows = 3, Columns = 2, PitchX = 10, PitchY = 20, Diameter = 8, OuterWidth = 40, OuterHeight = 70,
        OriginXOnPlatform = 100, OriginYOnPlatform = 200
    };

    [Fact]
    public void Template_lays_out_numbered_slots()
    {
        var template = Template();
        template.RegenerateSlots();
        // With YSerpentine the numbering runs down column 0 and back up column 1, so list
        // position, not row-major order, gives IndexOfValid.
        Assert.Equal([(0, 0, 1), (1, 0, 2), (2, 0, 3), (2, 1, 4), (1, 1, 5), (0, 1, 6)],
            template.Slots.Select(s => (s.RowIndex, s.ColumnIndex, s.IndexOfValid)));
        var last = template.Slots[5];
        // Inner width 1×10+8=18 leaves edges of (40−18)/2=11, so slot (0,1) sits at 11+4+10=25
        // across and 11+4+0=15 down; the platform origin then adds 100 and 200.
        Assert.Equal((25.0, 15.0, 125.0, 215.0), (last.PositionX, last.PositionY, last.PositionOnPlatformX, last.PositionOnPlatformY));
        Assert.Equal((18.0, 48.0, 11.0, 11.0, 0.0, 0.0), (template.InnerWidth, template.InnerHeight,
            template.EdgeThicknessX, template.EdgeThicknessY, template.OffsetX, template.OffsetY));

        // Marking (1,0) invalid renumbers the rest in list order, so valid slot 3 is (2,1) and
        // there is no valid slot 6.
        template.SetSlotValid(1, 0, false);
        Assert.Equal(5, template.ValidSlotCount);
        Assert.Equal(-1, template.Slots[1].IndexOfValid);
        Assert.Equal([1, 2, 3, 4, 5], template.ValidSlots.Select(s => s.IndexOfValid));
        Assert.Equal((2, 1), (template.GetValidSlot(3)!.RowIndex, template.GetValidSlot(3)!.ColumnIndex));
        Assert.Null(template.GetValidSlot(6));

        // UpdateSlots recomputes positions from the new pitch: inner width 20, edge 10, so
        // 10+4+12=26.
        template.PitchX = 12;
        template.UpdateSlots();
        Assert.Equal(26, template.Slots[5].PositionX);

        // Clone copies the slots rather than sharing them but keeps the same Id.
        var copy = template.Clone();
        copy.Slots[0].IsValid = false;
        Assert.True(template.Slots[0].IsValid);
        Assert.Equal((template.Id, 6), (copy.Id, copy.SlotCount));

        // Hexagonal with a Y pattern shifts odd columns down by half of PitchY (10). That grows
        // the inner height to 58 and shrinks the edge to 6, so slot (0,1) lands at 6+4+10=20.
        var hexagonal = Template(TrayLayoutType.Hexagonal);
        hexagonal.RegenerateSlots();
        Assert.Equal((10.0, 58.0), (hexagonal.OffsetY, hexagonal.InnerHeight));
        Assert.Equal(20, hexagonal.Slots.Single(s => s.RowIndex == 0 && s.ColumnIndex == 1).PositionY);
    }

    [Fact]
    public void Slots_and_trays_are_placed_on_the_platform()
    {
        var orthogonal = TrayLayoutType.Orthogonal;
        // Slot (1,1) of the same 3×2 tray is at 11+4+10=25 and 11+4+20=35.
        Assert.Equal(new Avalonia.Point(25, 35), TrayUtils.CalculateSlotOnTray(1, 1, 3, 2, 8, 10, 20, 70, 40, 0, 0, orthogonal));
        // The origin that puts slot (1,1) on platform point (100,200) is 100−25 and 200−35; here
        // the diameter comes after the pitches.
        Assert.Equal(new Avalonia.Point(75, 165), TrayUtils.CalculateTrayOrigin(new Avalonia.Point(100, 200), 1, 1, 3, 2, 10, 20, 8, 70, 40, 0, 0, orthogonal));
        // The offset argument is ignored for orthogonal layouts and added for hexagonal ones, 18
        // against 23.
        Assert.Equal(18, TrayUtils.CalculateInnerWidth(2, 8, 10, 5, orthogonal));
        Assert.Equal(23, TrayUtils.CalculateInnerWidth(2, 8, 10, 5, TrayLayoutType.Hexagonal));
        // In the cases checked the offset is half the pitch and falls on the axis of the movement
        // pattern.
        Assert.Equal(5, TrayUtils.CalculateOffsetX(TrayLayoutType.Hexagonal, MovementPattern.XSerpentine, 10));
        Assert.Equal(0, TrayUtils.CalculateOffsetX(TrayLayoutType.Hexagonal, MovementPattern.YSerpentine, 10));
        Assert.Equal(10, TrayUtils.CalculateOffsetY(TrayLayoutType.Hexagonal, MovementPattern.YCircular, 20));
        // Odd rows shift along X in a hexagonal layout.
        Assert.Equal(TrayUtils.CalculateSlotXOnTray(0, 0, 2, 8, 10, 40, 5, TrayLayoutType.Hexagonal) + 5,
            TrayUtils.CalculateSlotXOnTray(1, 0, 2, 8, 10, 40, 5, TrayLayoutType.Hexagonal));
    }

    [Fact]
    public void Trays_are_built_from_templates()
    {
        var template = Template();
        template.RegenerateSlots();
        template.SetSlotValid(0, 0, false);
        // The tray makes one workpiece per valid slot, numbered from 1. With (0,0) invalid, the
        // first comes from slot (1,0), at 11+4=15 and 11+4+20=35 on the tray.
        var tray = new Tray(template, 2);
        Assert.Equal((template.Id, 2, 5, 18.0), (tray.TemplateId, tray.WorkstationId, tray.WorkpieceCount, tray.InnerWidth));
        Assert.Equal([1, 2, 3, 4, 5], tray.Workpieces.Select(w => w.Index));
        Assert.All(tray.Workpieces, w => Assert.Equal(tray.Id, w.TrayId));
        Assert.Equal((15.0, 35.0), (tray.Workpieces[0].PositionX, tray.Workpieces[0].PositionY));

        // Clones keep Ids but copy their workpieces, so a status change on the copy leaves the
        // original NotInspected.
        var copy = tray.Clone();
        Assert.Equal((tray.Id, tray.TemplateId, 5), (copy.Id, copy.TemplateId, copy.WorkpieceCount));
        copy.Workpieces[0].Status = InspectStatus.Ng;
        Assert.Same(InspectStatus.NotInspected, tray.Workpieces[0].Status);
        var piece = tray.Workpieces[1].Clone();
        Assert.Equal((tray.Workpieces[1].Id, 2), (piece.Id, piece.Index));

        // Settings carry the template's geometry, but the default template and tray rebuild every
        // slot as valid: six workpieces where the tray above had five.
        var settings = new TraySettings(template);
        Assert.Equal((3, 2, 11.0, 48.0), (settings.Rows, settings.Columns, settings.EdgeThicknessY, settings.InnerHeight));
        var defaultTemplate = settings.GetDefaultTemplate();
        Assert.Equal((6, 6, 10.0, "M1"), (defaultTemplate.SlotCount, defaultTemplate.ValidSlotCount, defaultTemplate.PitchX, defaultTemplate.Model));
        var defaultTray = settings.GetDefaultTray(4);
        Assert.Equal((4, 6, "M1"), (defaultTray.WorkstationId, defaultTray.WorkpieceCount, defaultTray.Model));
        var otherTray = new Torbelio.Baselib.Config.TraySettings(template).GetDefaultTray(1);
        Assert.Equal((6, "M1"), (otherTray.WorkpieceCount, otherTray.Model));
        // A template with zero rows yields 12 rows in the settings.
        Assert.Equal(12, new TraySettings(new TrayTemplate { Rows = 0 }).Rows);
    }

    [Fact]
    public void Templates_convert_between_pixels_and_millimetres()
    {
        var template = Template(TrayLayoutType.Hexagonal);
        template.RegenerateSlots();
        // At 0.05 mm per pixel, 8, 10 and 20 mm become 160, 200 and 400 pixels. OffsetY stays 10,
        // the name comes out as TM1, and a negative pixel size throws.
        var info = template.ToTemplateInfo(0.05);
        Assert.Equal((160, 200, 400, 6), (info.DiameterPixel, info.PitchXPixel, info.PitchYPixel, info.SlotCount));
        Assert.Equal(("TM1", 10.0), (info.Name, info.OffsetY));
        Assert.Throws<ArgumentException>(() => template.ToTemplateInfo(-1));

        // Back the other way, 160, 200 and 300 pixels at 0.05 give 8, 10 and 15 mm. They are
        // compared within 1e-9 because the products may carry rounding error.
        var measured = new TemplateInfo(3, 3, 160, 200, 300, 0.05);
        Assert.Equal((8, 10, 15), (measured.DiameterMm, measured.PitchXMm, measured.PitchYMm), new ToleranceComparer());
        Assert.True(measured.Check());
        Assert.False(new TemplateInfo().Check());
        Assert.False(new TemplateInfo(0, 3, 160, 200, 300, 0.05).Check());
        Assert.Null(new TemplateInfo().Name);
        // Changing the pixel size on a clone leaves DiameterMm at 8, and Rows carries over.
        var copy = measured.Clone();
        copy.UnitPixelSize = 1;
        Assert.Equal(8, copy.DiameterMm, 9);
        Assert.Equal(3, copy.Rows);
    }

    /// <summary>
    /// Tuples match when each item is within 1e-9; the constant hash keeps near-equal tuples from
    /// hashing apart.
    /// </summary>
    private sealed class ToleranceComparer : IEqualityComparer<(double, double, double)>
    {
        public bool Equals((double, double, double) a, (double, double, double) b) =>
            Math.Abs(a.Item1 - b.Item1) < 1e-9 && Math.Abs(a.Item2 - b.Item2) < 1e-9 && Math.Abs(a.Item3 - b.Item3) < 1e-9;
        public int GetHashCode((double, double, double) obj) => 0;
    }

    [Fact]
    public void Recipes_are_copied_and_compared()
    {
        var template = Template();
        template.RegenerateSlots();
        var recipe = new Recipe
        {
            Name = "r", TrayTemplate = template,
            CameraRecipes = { [1] = new CameraRecipe { CameraId = 1, ExposureTime = 8000, Gain = 2 } },
            LightRecipes = { [1] = new LightRecipe { CameraId = 1, UpperLightIntensity = 40 } }
        };
        // Clone keeps the Id and gives the copy its own tray template and its own camera and light
        // recipes, which compare equal by value until changed.
        var copy = recipe.Clone();
        Assert.Equal((recipe.Id, template.Id, template.Id), (copy.Id, copy.TrayTemplateId, copy.TrayTemplate!.Id));
        Assert.NotSame(template, copy.TrayTemplate);
        Assert.NotSame(recipe.CameraRecipes[1], copy.CameraRecipes[1]);
        Assert.Equal(recipe.CameraRecipes[1], copy.CameraRecipes[1]);
        Assert.Equal(recipe.LightRecipes[1], copy.LightRecipes[1]);
        copy.CameraRecipes[1].Set("ExposureTime", 9000L);
        copy.LightRecipes[1].UpperLightIntensity = 50;
        Assert.Equal(8000, recipe.CameraRecipes[1].ExposureTime);
        Assert.NotEqual(recipe.CameraRecipes[1], copy.CameraRecipes[1]);
        Assert.NotEqual(recipe.LightRecipes[1], copy.LightRecipes[1]);
        Assert.Equal("相机1", copy.CameraRecipes[1].Clone().CameraName);

        // Neither an unknown name nor CameraName changes the recipe, so it still equals a fresh
        // one. A value of the wrong type throws ArgumentException.
        var camera = new CameraRecipe();
        camera.Set("Unknown", 1);
        camera.Set("CameraName", "x");
        Assert.Equal(new CameraRecipe(), camera);
        Assert.Throws<ArgumentException>(() => camera.Set("ExposureTime", "fast"));

        var optical = new OpticalInfo();
        optical.Set("Gain", 3.5);
        optical.Set("Nope", 1);
        Assert.Equal(3.5, optical.Gain);

        // Set assigns Width, but TransportLayerType stays GigE.
        var parameter = new Torbelio.Baselib.Model.Camera.CameraParameter();
        parameter.Set("Width", 640);
        parameter.Set("TransportLayerType", Torbelio.Baselib.Enums.Optics.TransportLayerType.Usb3V);
        Assert.Equal(640, parameter.Width);
        Assert.Same(Torbelio.Baselib.Enums.Optics.TransportLayerType.GigE, parameter.TransportLayerType);
        var settingsParameter = new Torbelio.Baselib.Config.Optics.CameraParameter();
        settingsParameter.Set("Gain", 1.25);
        Assert.Equal(1.25, settingsParameter.Gain);
        Assert.Throws<ArgumentException>(() => settingsParameter.Set("ExposureTime", "fast"));
    }
}
