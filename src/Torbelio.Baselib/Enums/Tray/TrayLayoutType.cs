/*
 * Lists how positions are laid out on a tray: orthogonal, hexagonal, irregular, circular or
 * custom.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Tray;
  
public class TrayLayoutType:BaseEnum
{
    /// <summary>
    /// Private, so these five are the only instances.
    /// </summary>
    private TrayLayoutType(string code, string desc) : base(code, desc)
    {
    }
    public static  readonly  TrayLayoutType Orthogonal = new(nameof(Orthogonal), "正交排列");
    public static  readonly TrayLayoutType Hexagonal = new (nameof(Hexagonal), "蜂窝排列");
    public static  readonly TrayLayoutType Irregular = new (nameof(Irregular), "不规则排列");
    public static  readonly  TrayLayoutType Circular = new (nameof(Circular), "环形排列");    
    public static  readonly  TrayLayoutType Custom = new( nameof(Custom),"自定义排列");
    /// <summary>
    /// Only Orthogonal and Hexagonal count as valid, and each read builds a new collection.
    /// </summary>
    public static  IReadOnlyList<TrayLayoutType> Valid => [Orthogonal, Hexagonal];

}
