/*
 * Lists lens mount interfaces as BaseEnum instances. Valid is recomputed on each read and returns
 * only the C, CS and F mounts; the remaining mounts are reachable only by field.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class LensMountType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的镜头接口类型
    /// </summary>
    public static IReadOnlyList<LensMountType> Valid =>
    [
        CMount,
        Cs,
        FMount
    ];
    #region 静态实例
    public static readonly LensMountType CMount = new("CMount", "C 接口");
    /// <summary>
    /// The field is named Cs but its code is CSMount, so any code-based lookup must use the full
    /// string.
    /// </summary>
    public static readonly LensMountType Cs = new("CSMount", "CS 接口");
    public static readonly LensMountType FMount = new("FMount", "F 接口");
    public static readonly LensMountType M12 = new("M12", "M12 接口");
    public static readonly LensMountType Mft = new("MFT", "M4/3 接口");
    public static readonly LensMountType Ef = new("EF", "EF 接口");
    public static readonly LensMountType Pl = new("PL", "PL 接口");
    public static readonly LensMountType Other = new("Other", "其他");
    #endregion
}
