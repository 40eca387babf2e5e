/*
 * Declares the serpentine and circular travel patterns along X and Y as BaseEnum instances, with a
 * Valid subset.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class MovementPattern : BaseEnum
{
    public MovementPattern(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// Only the two Y patterns are returned. Both X patterns are declared but not listed.
    /// </summary>
    public static IReadOnlyList<MovementPattern> Valid => [
        YSerpentine,
        YCircular,
    ];

    public static readonly MovementPattern XSerpentine = new("XSerpentine", "X方向折返");
    public static readonly MovementPattern XCircular = new("XCircular", "X方向循环");
    public static readonly MovementPattern YSerpentine = new("YSerpentine", "Y方向折返");
    public static readonly MovementPattern YCircular = new("YCircular", "Y方向循环");
}
