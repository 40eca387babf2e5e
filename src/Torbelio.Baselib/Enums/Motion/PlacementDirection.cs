/*
 * Declares seven placement positions, the six sides Left, Right, Top, Bottom, Front and Back plus
 * Center, as BaseEnum instances with a code and a Chinese description. None of them carries a
 * number or a Valid subset.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class PlacementDirection : BaseEnum
{
    public PlacementDirection(string code, string desc) : base(code, desc)
    {
    }

    public static readonly PlacementDirection Left = new("Left", "左");
    public static readonly PlacementDirection Right = new("Right", "右");
    public static readonly PlacementDirection Top = new("Top", "上");
    public static readonly PlacementDirection Bottom = new("Bottom", "下");
    public static readonly PlacementDirection Front = new("Front", "前");
    public static readonly PlacementDirection Back = new("Back", "后");
    public static readonly PlacementDirection Center = new("Center", "中央");
}
