/*
 * Lists the inspection result of one tray position, each with a brush: not inspected, empty, pass,
 * fail, marked or unknown.
 */
using Avalonia.Media;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Tray;

public class InspectStatus:BaseEnum
{
    public InspectStatus(string code, string desc, IBrush brush) : base(code, desc)
    {
        Brush = brush;
    }
    public IBrush Brush {get;}
    
    public static readonly InspectStatus NotInspected = new(nameof(NotInspected),"未检测",Brushes.Gray);
    public static readonly InspectStatus Empty = new(nameof(Empty),"空位",Brushes.Yellow);
    /// <summary>
    /// Ok and Ng use the codes "OK" and "NG" rather than their field names, unlike the other
    /// values.
    /// </summary>
    public static readonly InspectStatus Ok = new("OK","合格",Brushes.Green);
    public static readonly InspectStatus Ng = new("NG","不合格",Brushes.Red);
    public static readonly InspectStatus Marked = new(nameof(Marked), "已标记",Brushes.Black);
    public static readonly InspectStatus Unknown = new(nameof(Unknown),"未知",Brushes.Purple);

}
