/*
 * Turns a raw camera buffer into an Rgb24 image and draws each YOLO detection on it. A box whose
 * sides are within 25 percent of each other is drawn as a circle. Any other box is drawn as a
 * thick rectangle with marks along its top-left corner. An optional label with class name and
 * confidence sits on a half-transparent black patch. The mark color comes from the defect type
 * that DefectType.OfYolo finds, or from confidence bands when it finds none, and one font and one
 * set of text options serve every label.
 */
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using SixLabors.Fonts;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Torbelio.Baselib.Utils.Inspection;

public static class YoloMarkingUtils
{
    /// <summary>
    /// Pixel gap between a box and its label, and the margin inside the label background.
    /// </summary>
    private const float MV_PADDING = 8;

    public static Image<Rgb24> MarkDetections(
        byte[] imageBytes,
        PixelType pixelType,
        int width,
        int height,
        YoloResult<Detection> detections,
        bool showLabel = true,
        bool showConfidence = true,
        float? lineThickness = null)
    {
        // Scales with the shorter side: 1080 gives 2.7, and any side up to 600 stays at 1.5.
        // Rectangles use twice this width.
        var actualLineWidth = lineThickness ?? Math.Max(1.5f, Math.Min(width, height) / 400f);
        // A 1080 short side gives size 27; smaller frames never go below 16.
        var fontSize = Math.Max(16, Math.Min(width, height) / 40f);
        // Throws if this font is not installed on the machine, before any image is made.
        Font font = SystemFonts.Get("Microsoft YaHei").CreateFont(fontSize, FontStyle.Bold);
        var image = imageBytes.ToImage<Rgb24>(pixelType, width, height);
        var textOptions = GetTextOptions(font);
        foreach (var detection in detections)
        {
            var rect = detection.Bounds;
            var center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            var className = detection.Name.Name;
            var confidence = detection.Confidence;
            // Without a matching defect type, confidence of 0.7 or more is lime green, 0.4 up to
            // 0.7 is yellow and anything lower is red.
            var color = DefectType.OfYolo(detection) switch
            {
                null => confidence >= 0.7f ? Color.LimeGreen :
                    confidence >= 0.4f ? Color.Yellow : Color.Red,
                var value => value.MarkerColor
            };
            var brightness = color.GetBrightness();
            var thickPen = Pens.Solid(color, actualLineWidth * 2);
            // Marker colors brighter than 0.7 get black text and the rest get white.
            var textColor = brightness > 0.7f ? Color.Black : Color.White;

            // 判断是否为圆形检测结果
            bool isCircle = IsCircle(rect);

            if (isCircle)
            {
                // 计算半径（取宽高的一半，因为是圆形）
                var radius = Math.Min(rect.Width, rect.Height) / 2.0f;

                // 创建圆形
                var circle = new EllipsePolygon(center.X, center.Y, radius);
                // The stroke follows the circle's size: radius 60 gives 4, and small circles keep
                // at least 1.5.
                float actualCircleWidth = Math.Max(1.5f, radius / 15f);
                var circlePen = Pens.Solid(color, actualCircleWidth);
                image.Mutate(x => x.Draw(circlePen, circle));
            }
            else
            {
                // 非圆形：绘制矩形和角标
                var cornerEndX = rect.Left + rect.Width * 0.3f;
                var cornerEndY = rect.Top + rect.Height * 0.3f;

                image.Mutate(x => x
                    .Draw(thickPen, rect)
                    .DrawLine(thickPen, [new PointF(rect.Left, rect.Top), new PointF(cornerEndX, rect.Top)])
                    .DrawLine(thickPen, [new PointF(rect.Left, rect.Top), new PointF(rect.Left, cornerEndY)])
                );
            }

            // Label
            if (showLabel || showConfidence)
            {
                // Only called when at least one part of the text is wanted, so BuildLabelText
                // never has to produce an empty label.
                DrawLabel(image, rect, className, confidence, font, textColor, textOptions, showLabel, showConfidence);
            }
        }

        return image;
    }

    private static RichTextOptions GetTextOptions(Font font)
    {
        // An effectively unlimited wrapping length keeps the measured text on one line.
        return new RichTextOptions(font)
            {
                Origin = PointF.Empty,
                WrappingLength = float.MaxValue
            };
    }

    private static bool IsCircle(Rectangle rect)
    {
        // 宽高比接近 1，则判定为圆形
        var aspectRatio = (float)Math.Abs(rect.Width - rect.Height) / Math.Max(rect.Width, rect.Height);
        // A 100x80 box gives 0.2 and counts as a circle, while 100x70 gives 0.3 and does not. A
        // 0x0 box divides zero by zero, gives NaN and is treated as not a circle.
        return aspectRatio <= 0.25f;
    }

    private static void DrawLabel(
        Image<Rgb24> image,
        RectangleF rect,
        string className,
        float confidence,
        Font font,
        Color textColor,
        RichTextOptions textOptions,
        bool showLabel,
        bool showConfidence)
    {
        var text = BuildLabelText(className, confidence, showLabel, showConfidence);

        var textSize = TextMeasurer.MeasureSize(text, textOptions);
        // The label sits above the box. If it would start above the image top, it moves inside the
        // box, MV_PADDING below the box's top edge.
        var textY = rect.Y - textSize.Height - MV_PADDING;
        if (textY < 0)
            textY = rect.Y + MV_PADDING;

        // Background
        var textRect = new RectangleF(rect.X, textY, textSize.Width + MV_PADDING * 2, textSize.Height + MV_PADDING * 2);

        // The background rectangle is truncated to whole pixels; the text is then drawn MV_PADDING
        // in from its corner.
        image.Mutate(x => x.Fill(Color.FromRgba(0, 0, 0, 128), new Rectangle((int)textRect.X, (int)textRect.Y, (int)textRect.Width, (int)textRect.Height)));
        // Text
        image.Mutate(x => x.DrawText(text, font, textColor, new PointF(textRect.X + MV_PADDING, textRect.Y + MV_PADDING)));
    }

    private static string BuildLabelText(string className, float confidence, bool showLabel, bool showConfidence)
    {
        // Confidence uses the P1 format of the current culture, so 0.857 shows as about 85.7
        // percent. With no label, the confidence stands alone.
        return showLabel
            ? showConfidence
                ? $"{className} {confidence:P1}"
                : className
            : $"{confidence:P1}";
    }
}
