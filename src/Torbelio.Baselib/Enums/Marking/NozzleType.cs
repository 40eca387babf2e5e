/*
 * Declares the nozzle kinds as BaseEnum instances with a code and description, and a Valid list
 * that names only GeneralPurpose and Fine.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Marking;

/// <summary>
/// 喷头类型
/// </summary>
public class NozzleType : BaseEnum
{
    public NozzleType(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// The list is rebuilt on each read. The six nozzle instances declared after Fine exist but are
    /// not returned here.
    /// </summary>
    public static IReadOnlyList<NozzleType> Valid => [
        GeneralPurpose,
        Fine
    ];

    public static readonly NozzleType GeneralPurpose = new("GeneralPurpose", "通用喷头");
    public static readonly NozzleType Fine = new("Fine", "精细喷头");
    public static readonly NozzleType HighFlow = new("HighFlow", "大流量喷头");
    public static readonly NozzleType HighSpeed = new("HighSpeed", " 高速喷头");
    public static readonly NozzleType Uv = new("UV", "精细喷头");
    public static readonly NozzleType MicroValve = new("MicroValve", "微阀喷头");
    public static readonly NozzleType Thermal = new("Thermal", "热发泡喷头");
    public static readonly NozzleType Piezo = new("Piezo", "压电喷头");
}
