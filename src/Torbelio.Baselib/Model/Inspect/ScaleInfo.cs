/*
 * Holds resize values for one image: the scale factor, the scaled size, the padding on each axis
 * and the original size.
 */
namespace Torbelio.Baselib.Model.Inspect;

public class ScaleInfo
{
    public float Scale { get; set; } // 缩放比例
    public int ScaledWidth { get; set; } // 缩放后宽度
    public int ScaledHeight { get; set; } // 缩放后高度
    public int PadX { get; set; } // X轴完整填充量
    public int PadY { get; set; } // Y轴完整填充量
    public int OriginalWidth { get; set; } // 原始宽度
    public int OriginalHeight { get; set; } // 原始高度
}
