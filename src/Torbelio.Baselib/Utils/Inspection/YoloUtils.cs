/*
 * Helpers around YOLO inference: random input data for tests, letterbox scale and padding,
 * reordering of the raw output tensor, greedy non-maximum suppression per class, and a sigmoid.
 * ApplyNms relies on IoU; the other helpers work on their own.
 */
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Extensions.Images;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Torbelio.Baselib.Utils.Inspection;

public class YoloUtils
{
    public static Image<Rgb24> CreateDummyImage(int width, int height)
    {
        // A fresh unseeded Random per call, so each image holds different bytes.
        var rand = new Random();
        var dummy = new byte[width * height * 3];
        rand.NextBytes(dummy);
        return dummy.ToImage<Rgb24>(PixelType.Mono8, width, height);
    }

    public static byte[] CreateDummyImageData(int width, int height)
    {
        var rand = new Random();
        var dummy = new byte[width * height * 3];
        rand.NextBytes(dummy);
        return dummy;
    }

    public static (float scale, int padLeft, int padTop) CalculateScaleAndPadding(int width, int height, int targetSize, bool keepAspectRatio)
    {
        if (!keepAspectRatio)
            return (1f, 0, 0);

        // Letterboxing 1920x1080 into 640 gives scale 0.333, a 640x360 image, padLeft 0 and padTop
        // 140. Without keepAspectRatio the result is scale 1 with no padding.
        float scale = Math.Min((float)targetSize / width, (float)targetSize / height);
        int newWidth = (int)Math.Round(width * scale);
        int newHeight = (int)Math.Round(height * scale);

        int padLeft = (targetSize - newWidth) / 2;
        int padTop = (targetSize - newHeight) / 2;

        return (scale, padLeft, padTop);
    }

    public static float[] TransposeToAnchorMajor(float[] src, int numFeatures, int numAnchors)
    {
        // The output has src's length; any elements beyond numFeatures * numAnchors stay zero.
        var transposed = new float[src.Length];
        for (int f = 0; f < numFeatures; f++)
        {
            // The source is feature-major, with all anchors of feature f starting at f *
            // numAnchors. With 84 features and 8400 anchors, feature f of anchor a moves to a * 84
            // + f.
            int srcIndex = f * numAnchors;
            for (int a = 0; a < numAnchors; a++)
                transposed[a * numFeatures + f] = src[srcIndex + a];
        }
        return transposed;
    }

    public static List<Detection> ApplyNms(List<Detection> boxes, float iouThresh)
    {
        // An empty input is returned as the same list; otherwise the result is a new list.
        if (boxes.Count == 0)
            return boxes;

        // Highest confidence first, so each kept box suppresses only weaker boxes of its own
        // class.
        var sorted = boxes.OrderByDescending(b => b.Confidence).ToList();
        var result = new List<Detection>();
        var suppressed = new bool[sorted.Count];

        for (int i = 0; i < sorted.Count; i++)
        {
            if (suppressed[i]) continue;
            var current = sorted[i];
            result.Add(current);
            suppressed[i] = true;

            for (int j = i + 1; j < sorted.Count; j++)
            {
                if (suppressed[j]) continue;
                var other = sorted[j];
                // Boxes of different classes never suppress each other, even when they overlap
                // fully.
                if (current.Name.Id != other.Name.Id)
                    continue;
                var iou = IoU(current.Bounds, other.Bounds);
                // Strictly greater: an IoU equal to the threshold keeps both boxes.
                if (iou > iouThresh)
                    suppressed[j] = true;
            }
        }
        return result;
    }

    public static float Sigmoid(float x) => 1.0f / (1.0f + MathF.Exp(-x));

    public static float IoU(Rectangle a, Rectangle b)
    {
        int x1 = Math.Max(a.Left, b.Left);
        int y1 = Math.Max(a.Top, b.Top);
        int x2 = Math.Min(a.Right, b.Right);
        int y2 = Math.Min(a.Bottom, b.Bottom);
        int inter = Math.Max(0, x2 - x1) * Math.Max(0, y2 - y1);
        int areaA = a.Width * a.Height;
        int areaB = b.Width * b.Height;
        // Squares (0,0,10,10) and (5,5,10,10) share 25 pixels of a 175-pixel union, giving about
        // 0.143. The tiny epsilon keeps two empty boxes from dividing by zero.
        return inter / (areaA + areaB - inter + 1e-6f);
    }
}
