/*
 * Checks the BaseEnum lookups: finding members by code, by value or by a parsed string, and
 * getting null on a miss. It also covers listing all members, printing a member in an interpolated
 * string, and saving and loading members through a JSON file. The private Mode type shows a type
 * that implements CanParseValue supplying its own string parsing.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Hik;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Utils.Files;

namespace Torbelio.Baselib.Tests;

public class EnumTests
{
    [Fact]
    public void Lookups_find_members_by_code_and_value()
    {
        // A code or value with no member gives null rather than throwing. Interpolating a member
        // prints the text expected here, not its code.
        Assert.Same(DefectType.Dot, BaseEnum.OfCode<DefectType>("Dot"));
        Assert.Same(SurfaceType.Back, BaseEnum.OfValue<SurfaceType>(1));
        Assert.Null(BaseEnum.OfCode<DefectType>("NoSuchCode"));
        Assert.Null(BaseEnum.OfValue<SurfaceType>(7));
        Assert.Equal(["BMP", "JPEG", "PNG", "TIFF"], BaseEnum.All<ImageFormat>().Select(f => f.Code));
        Assert.Equal("正面", $"{SurfaceType.Front}");
        Assert.Equal("断流恢复", StreamExceptType.FindMemberByCode("Reconnection").Desc);
    }

    [Fact]
    public void Repeated_value_gives_the_member_declared_first()
    {
        // MV_E_UNKNOWN and MV_E_INVALID_PARAMETER are distinct; 0 belongs only to MV_OK.
        Assert.Same(HikReturnCode.Ok, BaseEnum.OfValue<HikReturnCode>(0));
        // Finds the first value shared by more than one member and expects the lookup to return
        // the earliest of that group in the order All lists them.
        var first = BaseEnum.All<HikReturnCode>().GroupBy(c => c.Value).First(g => g.Count() > 1);
        Assert.Same(first.First(), BaseEnum.OfValue<HikReturnCode>(first.Key));
    }

    private class Mode(string code, string desc) : BaseEnum<Mode>(code, desc), CanParseValue<Mode>
    {
        public static readonly Mode Manual = new("Manual", "手动");
        public static readonly Mode Auto = new("Auto", "自动");
        /// <summary>
        /// Maps the strings 2 and 1 to members and anything else to null. Both FindMemberByStr and
        /// FindMemberByCode are expected to go through it, which is why code lookup of "1" finds
        /// Manual even though Manual's code is "Manual".
        /// </summary>
        public static Mode? ToEnumMember(string value) => value == "2" ? Auto : value == "1" ? Manual : null;
    }

    [Fact]
    public void Parsed_values_find_their_own_member()
    {
        Assert.Same(Mode.Auto, Mode.FindMemberByStr("2"));
        Assert.Same(Mode.Manual, Mode.FindMemberByCode("1"));
        Assert.Null(Mode.FindMemberByStr("3"));
    }

    private class Holder
    {
        public UserStatus Status { get; set; } = UserStatus.Enabled;
        public ImageFormat Format { get; set; } = ImageFormat.Png;
    }

    [Fact]
    public void Json_file_keeps_enum_members()
    {
        // A fresh name in the temp folder keeps runs apart. The saved text must hold the member's
        // code, and loading must give back the same static instances, not new copies.
        var path = Path.Combine(Path.GetTempPath(), $"enum-{Guid.NewGuid():N}.json");
        JsonFileHelper.Save(new Holder { Status = UserStatus.Disabled, Format = ImageFormat.Tiff }, path);
        Assert.Contains("\"Disabled\"", File.ReadAllText(path));

        var loaded = JsonFileHelper.Load<Holder>(path);
        Assert.Same(UserStatus.Disabled, loaded.Status);
        Assert.Same(ImageFormat.Tiff, loaded.Format);
        Assert.Equal("png", ImageFormat.Png.Ext);
        File.Delete(path);
    }
}
