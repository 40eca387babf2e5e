/*
 * Mutable per-category save options with the same defaults as SaveCategoryConfig: weight 1.0,
 * Drop, quality 100.
 */
using Torbelio.Baselib.Enums.Common;

namespace Torbelio.Baselib.Config.Common;

public class SaveCategorySettings
{
    public double Weight { get; set; } = 1.0;
    public OverflowPolicy Overflow { get; set; } = OverflowPolicy.Drop;
    public int JpegQuality { get; set; } = 100;
}
