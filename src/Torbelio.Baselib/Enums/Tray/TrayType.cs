/*
 * Lists kinds of tray by how parts are held: clamping fixture, open, vacuum, magnetic, foam,
 * custom fixture or conveyor.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Tray;

public class TrayType:BaseEnum
{
    private TrayType(string code, string desc) : base(code, desc)
    {
    }
    
    public static readonly TrayType Clamping = new(nameof(Clamping), "夹具式托盘");   
    public static readonly TrayType Open = new (nameof(Open), "开放式托盘");    
    public static readonly TrayType Vacuum= new(nameof(Vacuum), "真空吸附托盘");    
    public static readonly TrayType Magnetic = new(nameof(Magnetic), "磁力托盘");    
    public static readonly TrayType Foam= new(nameof(Foam), "泡沫托盘");    
    public static readonly TrayType CustomFixture = new(nameof(CustomFixture), "定制夹具托盘");       
    public static readonly TrayType Conveyor = new(nameof(Conveyor), "传送带托盘");   
    /// <summary>
    /// Only Clamping, Open and Vacuum are valid. The list is rebuilt on each read, so callers may
    /// keep their copy.
    /// </summary>
    public static  IReadOnlyList<TrayType> Valid => [Clamping, Open,Vacuum];
    

}
