// Stand-in for SixLabors.ImageSharp.Drawing (its served versions are under a paid licence): the
// shapes, pens and text options that Torbelio.Baselib draws with.
using SixLabors.Fonts;

namespace SixLabors.ImageSharp.Drawing
{
    /// <summary>A circle given by its centre and radius.</summary>
    public sealed class EllipsePolygon(float x, float y, float radius)
    {
        public PointF Center { get; } = new(x, y);
        public float Radius { get; } = radius;
    }
}

namespace SixLabors.ImageSharp.Drawing.Processing
{
    /// <summary>A solid pen: its colour and stroke width.</summary>
    public sealed class Pen(Color color, float width)
    {
        public Color Color { get; } = color;
        public float StrokeWidth { get; } = width;
    }

    public static class Pens
    {
        public static Pen Solid(Color color, float width) => new(color, width);
    }

    /// <summary>Text options for drawing; the layout options are SixLabors.Fonts' own.</summary>
    public class RichTextOptions(Font font) : TextOptions(font);
}
