/*
 * Declares the ink kinds as shared BaseEnum instances, each with a code and a Chinese description,
 * plus a Valid subset of them.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Marking;

public class InkType : BaseEnum
{
    public InkType(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// Only two of the nine inks are listed here. Because Valid is a property, it builds the list
    /// on each read, so it sees the fields below already set.
    /// </summary>
    public static IReadOnlyList<InkType> Valid => [
        BlackStandard,
        BlackFastDry,
    ];

    public static readonly InkType BlackStandard = new("BlackStandard", "黑色通用墨水");
    public static readonly InkType BlackFastDry = new("BlackFastDry", "黑色快干墨水");
    public static readonly InkType WhiteOpaque = new("WhiteOpaque", "白色不透明墨水");
    public static readonly InkType UvVisible = new("UVVisible", "UV可见墨水");
    public static readonly InkType UvInvisible = new("UVInvisible", "UV隐形墨水");
    public static readonly InkType SolventBased = new("SolventBased", "溶剂型墨水");
    public static readonly InkType WaterBased = new("WaterBased", "水性墨水");
    public static readonly InkType HighTempResistant = new("HighTempResistant", "耐高温墨水");
    public static readonly InkType OilBased = new("OilBased", "油性墨水");
}
