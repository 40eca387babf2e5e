/*
 * Converts stored inspection defects into YOLO detection results, and turns such results into a
 * text file, diameters, rectangles or a one-line summary.
 */
using Compunet.YoloSharp.Data;
using Compunet.YoloSharp.Metadata;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Inspect;
using SixLabors.ImageSharp;
using System.Linq;

namespace Torbelio.Baselib.Extensions.Ai;

public static class YoloDefectionExtensions
{

    /// <summary>
    /// Each detection becomes one line via ToStrings, using the image size. The extension is forced
    /// to .txt, so "a/img.png" becomes "a/img.txt"; any existing file there is overwritten, and
    /// that path is returned.
    /// </summary>
    public static string Save(this YoloResult<Detection> detections,  string filePath)
    {
        var lines = detections.Select(detection => detection.ToStrings(detections.ImageSize)).ToList();
        filePath = Path.ChangeExtension(filePath, ".txt");
        File.WriteAllLines(filePath, lines);
        return filePath;   
    }
    public static YoloResult<Detection> ToYoloResult(this InspectionResult result,SurfaceType surfaceType)
    {
        // Any surface other than Front takes the back defects.
        var defects = surfaceType == SurfaceType.Front ? result.FrontDefects : result.BackDefects;
        var detections = defects.Select(d=>d.ToYoloDetection()).ToArray();
        // Keeps the recorded image size and timings so that summaries can report them.
        return new YoloResult<Detection>(detections)
        {
            ImageSize = result.ImageSize,
            Speed = new SpeedResult(result.Preprocess, result.Inference, result.Postprocess)
        };
    }
    public static List<int> GetDiameters(this YoloResult<Detection> detections)
    {
        return detections.Select(detection => detection.Bounds.GetAverageSideLength()).ToList();
    }
    public static List<Rectangle> GetRectangles(this YoloResult<Detection> detections)
    {
        return detections.Select(detection => detection.Bounds).ToList();
    }
    public static  string ToSummaryString(this YoloResult<Detection> detections)
    {
        Size imageSize = detections.ImageSize;

        // 速度统计
        SpeedResult speed = detections.Speed;

        // 按类型统计
        var summaries = detections
            .GroupBy(d => d.Name)
            .Select(g =>
            {
                // For example, two detections with the same name at 0.8 and 0.9 average 0.85 and
                // are shown as ×2 with about 85%.
                float avgConf = g.Average(d => d.Confidence);
                return $"{g.Key}×{g.Count()}({avgConf:P0})";
            })
            .ToList();

        // An empty result yields the text for no detection results.
        string detectionInfo = summaries.Count > 0
            ? string.Join(", ", summaries)
            : "无检测结果";

        return
            $"YoloResult[" +
            $"数量={detections.Count}, " +
            $"尺寸={imageSize.Width}x{imageSize.Height}, " +
            $"检测={detectionInfo}, " +
            $"预处理时长={speed.Preprocess.TotalMilliseconds:F1}ms, " +
            $"推理时长={speed.Inference.TotalMilliseconds:F1}ms, " +
            $"后处理时长={speed.Postprocess.TotalMilliseconds:F1}ms]";

    }
}
