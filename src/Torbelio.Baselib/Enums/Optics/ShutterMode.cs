/*
 * Defines two shutter modes that register themselves in the shared lookup list, so
 * FindMemberByCode resolves the codes Global and Rolling to these instances.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// 快门
/// </summary>
public class ShutterMode : BaseEnum<ShutterMode>
{
    public ShutterMode(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// 全局快门
    /// </summary>
    public static readonly ShutterMode Global = new(
        "Global",
        "全局快门"
    );

    /// <summary>
    /// 滚动快门
    /// </summary>
    public static readonly ShutterMode Rolling = new(
        "Rolling",
        "滚动快门"
    );
}
