// Stand-in for SixLabors.ImageSharp.Drawing (its served versions are under a paid licence): draws
// and fills for real on the image being mutated. A pixel is painted when its centre lies inside the
// shape; colours with alpha are blended over the pixel below. Glyph outlines come from
// SixLabors.Fonts and are filled with the non-zero winding rule.
using System.Numerics;
using SixLabors.Fonts;
using SixLabors.ImageSharp.Drawing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp.Processing.Processors;

namespace SixLabors.ImageSharp.Drawing.Processing
{
    public static class DrawingExtensions
    {
        public static IImageProcessingContext Draw(this IImageProcessingContext context, Pen pen, RectangleF rect) =>
            context.DrawLine(pen, new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top),
                new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom), new PointF(rect.Left, rect.Top));

        public static IImageProcessingContext Draw(this IImageProcessingContext context, Pen pen, EllipsePolygon circle)
        {
            var half = pen.StrokeWidth / 2;
            var reach = circle.Radius + half;
            var bounds = RectangleF.FromLTRB(circle.Center.X - reach, circle.Center.Y - reach,
                circle.Center.X + reach, circle.Center.Y + reach);
            return context.ApplyProcessor(new PaintProcessor(pen.Color, bounds,
                p => Math.Abs(Vector2.Distance(p, circle.Center) - circle.Radius) <= half));
        }

        public static IImageProcessingContext DrawLine(this IImageProcessingContext context, Pen pen, params PointF[] points)
        {
            var half = pen.StrokeWidth / 2;
            for (var i = 1; i < points.Length; i++)
            {
                Vector2 a = points[i - 1], b = points[i];
                var bounds = RectangleF.FromLTRB(Math.Min(a.X, b.X) - half, Math.Min(a.Y, b.Y) - half,
                    Math.Max(a.X, b.X) + half, Math.Max(a.Y, b.Y) + half);
                // Each segment is painted in its own pass, so a translucent pen colour is blended
                // twice where segments meet. ImageSharp.Drawing strokes the whole polyline as one
                // outline and blends each pixel once.
                context.ApplyProcessor(new PaintProcessor(pen.Color, bounds, p => DistanceToSegment(p, a, b) <= half));
            }
            return context;
        }

        public static IImageProcessingContext Fill(this IImageProcessingContext context, Color color) =>
            context.ApplyProcessor(new PaintProcessor(color, null, _ => true));

        public static IImageProcessingContext Fill(this IImageProcessingContext context, Color color, RectangleF rect) =>
            context.ApplyProcessor(new PaintProcessor(color, rect, p => rect.Contains(p.X, p.Y)));

        public static IImageProcessingContext DrawText(this IImageProcessingContext context, string text, Font font,
            Color color, PointF location)
        {
            var outline = new OutlineCollector();
            TextRenderer.RenderTextTo(outline, text, new TextOptions(font) { Origin = location });
            if (outline.Edges.Count == 0)
                return context;
            var bounds = RectangleF.FromLTRB(outline.Edges.Min(e => Math.Min(e.A.X, e.B.X)),
                outline.Edges.Min(e => Math.Min(e.A.Y, e.B.Y)), outline.Edges.Max(e => Math.Max(e.A.X, e.B.X)),
                outline.Edges.Max(e => Math.Max(e.A.Y, e.B.Y)));
            return context.ApplyProcessor(new PaintProcessor(color, bounds, outline.Contains));
        }

        private static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
        {
            var ab = b - a;
            var lengthSquared = ab.LengthSquared();
            var t = lengthSquared == 0 ? 0 : Math.Clamp(Vector2.Dot(p - a, ab) / lengthSquared, 0, 1);
            return Vector2.Distance(p, a + t * ab);
        }
    }

    /// <summary>Paints every pixel of the bounds (or the whole image) whose centre the shape contains.</summary>
    internal sealed class PaintProcessor(Color color, RectangleF? bounds, Func<Vector2, bool> contains) : IImageProcessor
    {
        private Color Color { get; } = color;
        private RectangleF? Bounds { get; } = bounds;
        private Func<Vector2, bool> Covers { get; } = contains;

        public IImageProcessor<TPixel> CreatePixelSpecificProcessor<TPixel>(Configuration configuration,
            Image<TPixel> source, Rectangle sourceRectangle) where TPixel : unmanaged, IPixel<TPixel> =>
            new Pixels<TPixel>(this, source, sourceRectangle);

        private sealed class Pixels<TPixel>(PaintProcessor owner, Image<TPixel> image, Rectangle area)
            : IImageProcessor<TPixel> where TPixel : unmanaged, IPixel<TPixel>
        {
            public void Execute()
            {
                if (owner.Bounds is { } b)
                    area = Rectangle.Intersect(area, Rectangle.FromLTRB((int)MathF.Floor(b.Left),
                        (int)MathF.Floor(b.Top), (int)MathF.Ceiling(b.Right) + 1, (int)MathF.Ceiling(b.Bottom) + 1));
                var src = owner.Color.ToPixel<RgbaVector>().ToVector4();
                for (var y = area.Top; y < area.Bottom; y++)
                for (var x = area.Left; x < area.Right; x++)
                {
                    // A pixel is painted in full or not at all, so edges come out hard, whereas
                    // ImageSharp.Drawing antialiases by default.
                    if (!owner.Covers(new Vector2(x + 0.5f, y + 0.5f)))
                        continue;
                    var dst = image[x, y].ToVector4();
                    var alpha = src.W;
                    var blended = new Vector4(
                        src.X * alpha + dst.X * (1 - alpha),
                        src.Y * alpha + dst.Y * (1 - alpha),
                        src.Z * alpha + dst.Z * (1 - alpha),
                        alpha + dst.W * (1 - alpha));
                    var pixel = default(TPixel);
                    pixel.FromVector4(blended);
                    image[x, y] = pixel;
                }
            }

            public void Dispose()
            {
            }
        }
    }

    /// <summary>Collects glyph outlines as straight edges, curves flattened.</summary>
    internal sealed class OutlineCollector : IGlyphRenderer
    {
        private const int CurveSteps = 8;
        private Vector2 _start, _current;

        public List<(Vector2 A, Vector2 B)> Edges { get; } = [];

        /// <summary>Non-zero winding rule at a point.</summary>
        public bool Contains(Vector2 p)
        {
            var winding = 0;
            foreach (var (a, b) in Edges)
            {
                var cross = (b.X - a.X) * (p.Y - a.Y) - (p.X - a.X) * (b.Y - a.Y);
                if (a.Y <= p.Y && b.Y > p.Y && cross > 0) winding++;
                else if (a.Y > p.Y && b.Y <= p.Y && cross < 0) winding--;
            }
            return winding != 0;
        }

        public void MoveTo(Vector2 point) => _start = _current = point;

        public void LineTo(Vector2 point)
        {
            Edges.Add((_current, point));
            _current = point;
        }

        public void QuadraticBezierTo(Vector2 secondControlPoint, Vector2 point)
        {
            var p0 = _current;
            for (var i = 1; i <= CurveSteps; i++)
            {
                var t = i / (float)CurveSteps;
                LineTo((1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * secondControlPoint + t * t * point);
            }
        }

        public void CubicBezierTo(Vector2 secondControlPoint, Vector2 thirdControlPoint, Vector2 point)
        {
            var p0 = _current;
            for (var i = 1; i <= CurveSteps; i++)
            {
                var t = i / (float)CurveSteps;
                var u = 1 - t;
                LineTo(u * u * u * p0 + 3 * u * u * t * secondControlPoint + 3 * u * t * t * thirdControlPoint +
                       t * t * t * point);
            }
        }

        public void EndFigure()
        {
            if (_current != _start)
                LineTo(_start);
        }

        public void BeginFigure()
        {
        }

        public bool BeginGlyph(in FontRectangle bounds, in GlyphRendererParameters parameters) => true;

        public void EndGlyph()
        {
        }

        public void BeginText(in FontRectangle bounds)
        {
        }

        public void EndText()
        {
        }

        public TextDecorations EnabledDecorations() => TextDecorations.None;

        public void SetDecoration(TextDecorations textDecorations, Vector2 start, Vector2 end, float thickness)
        {
        }
    }
}
