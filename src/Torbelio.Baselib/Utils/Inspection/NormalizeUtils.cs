/*
 * Locates a circular part with Hough circle detection on a blurred grey copy. The image is cropped
 * to the bounding square of the largest circle found, or to the centred largest square when none
 * is found. The crop is resized to targetSize×targetSize. Empty input or any exception returns
 * null, and the caller owns the returned Mat.
 */
using OpenCvSharp;

namespace Torbelio.Baselib.Utils.Inspection;

public static class NormalizeUtils
{
    /// <summary>
    /// 使用霍夫变换自动检测圆形并提取（仅CPU版本）
    /// </summary>
    public static Mat? NormalizeCpu(Mat src, int targetSize = 640)
    {
        if (src.Empty()) return null;

        try
        {
            using var gray = new Mat();
            // Three- and four-channel input is converted to grey; single-channel input is copied.
            if (src.Channels() is 3 or 4)
            {
                Cv2.CvtColor(src, gray, src.Channels() == 3 ? ColorConversionCodes.BGR2GRAY : ColorConversionCodes.BGRA2GRAY);
            }
            else
            {
                src.CopyTo(gray);
            }

            // A 9×9 blur with sigma 2 smooths noise so the gradient method finds fewer false
            // edges.
            Cv2.GaussianBlur(gray, gray, new Size(9, 9), 2, 0);
            
            // Arguments are dp 1, a minimum centre spacing of one eighth of the height (60 px for
            // 480 rows), an upper edge threshold of 100, an accumulator threshold of 30, and radii
            // of 200 to 500 px. Smaller parts fall to the centred crop.
            var circles = Cv2.HoughCircles(
                gray,
                HoughModes.Gradient,
                1,
                gray.Rows / 8.0,
                100,
                30,
                200,
                500
            );

            Rect rect;

            if (circles.Length > 0)
            {
                var circle = circles[0];
                if (circles.Length > 1)
                {
                    // The largest radius is taken as the part.
                    circle = circles.OrderByDescending(c => c.Radius).First();
                }
                
                int r = (int)Math.Round(circle.Radius);
                int cx = (int)Math.Round(circle.Center.X);
                int cy = (int)Math.Round(circle.Center.Y);

                // Clamping keeps the ROI inside the image. For example, cx=100 with r=200 gives
                // left 0 and right 300, so the crop can be non-square and the resize then
                // stretches it.
                int left = Math.Max(0, cx - r);
                int top = Math.Max(0, cy - r);
                int right = Math.Min(gray.Cols, cx + r);
                int bottom = Math.Min(gray.Rows, cy + r);
                
                rect = new Rect(left, top, right - left, bottom - top);
            }
            else
            {
                int edge = Math.Min(gray.Cols, gray.Rows);
                int x = gray.Cols / 2;
                int y = gray.Rows / 2;
                // For a 640×480 image, edge is 480 and the rectangle is (80, 0, 480, 480).
                rect = new Rect(x - edge / 2, y - edge / 2, edge, edge);
            }
            // This ROI shares gray's pixels, and the resize copies them into the new result before
            // both are disposed.
            using var cropped = new Mat(gray, rect);
            var result = new Mat();
            // Area interpolation averages source pixels, which suits shrinking.
            Cv2.Resize(cropped, result, new Size(targetSize, targetSize), 0, 0, InterpolationFlags.Area);
            
            return result;
        }
        catch
        {
            return null;
        }
    }
}
