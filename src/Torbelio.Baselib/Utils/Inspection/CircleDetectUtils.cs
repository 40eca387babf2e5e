/*
 * Helpers over YOLO detection results for circular reference parts. FilterStandardCircle drops
 * detections whose averaged side length lies outside a sigma band around the set's mean, using
 * DetectionUtils.GetOutlierIndicesBySigma at its default of 3. The diameter and centre helpers
 * work on that filtered set. Two further helpers pick detections by shape or position: near-square
 * boxes, and the box nearest the image centre. Filtered results are new YoloResult objects that
 * carry over ImageSize and Speed.
 */
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Extensions.Ai;
using Torbelio.Baselib.Extensions.Images;
using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Utils.Inspection;

/// <summary>
/// 圆形标准件检测工具类
/// </summary>
public class CircleDetectUtils
{
    /// <summary>
    /// Mean of the side lengths of the boxes that pass the filter, so 100, 102 and 98 give 100.0.
    /// It returns 0 when the input is empty or nothing survives.
    /// </summary>
    public static double CalculateAverageDiameter(YoloResult<Detection> detections)
    {
        // 1. 筛选有效圆形标准件
        YoloResult<Detection> result = FilterStandardCircle(detections);
        // 2. 获取所有有效圆形的矩形区域
        List<Rectangle> rectangles = result.GetRectangles();

        // 3. 无有效圆形 直接返回 0
        if (rectangles.Count <= 0) return 0;

        // 4. 计算平均直径
        return rectangles.Average(c => c.GetAverageSideLength());
    }

    public static List<Point> GetCenterPoints(YoloResult<Detection> detections)
    {
        // The band uses the population deviation, and one value can sit at most sqrt(n-1)
        // deviations from the mean. With ten or fewer detections the strict check at 3σ therefore
        // never removes anything. Equal sizes give a zero band and are also all kept.
        YoloResult<Detection> result = FilterStandardCircle(detections);


        // ImageSharp's Rectangle.Center uses integer halves, so X=10 with Width=5 gives 12. Points
        // follow the input order.
        return result.Select(detection => Rectangle.Center(detection.Bounds)).ToList();
    }

    /// <summary>
    /// 筛选标准（合格）圆形
    /// 逻辑：获取所有圆形边长，通过 3σ 统计方法剔除异常值
    /// </summary>
    /// <param name="detections">原始检测结果</param>
    /// <returns>过滤后的标准圆形检测结果</returns>
    public static YoloResult<Detection> FilterStandardCircle(YoloResult<Detection> detections)
    {
        // 空集合直接返回空结果
        if (detections.Count == 0)
        {
            // Keeps ImageSize on an empty result so callers still know the frame size.
            return new YoloResult<Detection>([])
            {
                ImageSize = detections.ImageSize,
                Speed = detections?.Speed ?? new SpeedResult()
            };
        }

        // 1. 获取所有圆形矩形区域
        List<Rectangle> circles = detections.GetRectangles();

        // 2. 计算每个圆的平均边长（X/Y 均值）
        var averages = circles.Select(circle => circle.GetAverageSideLength()).ToList();

        // 3. 3σ 原则找出异常值（离群点）
        var outlierIndicesBySigma = DetectionUtils.GetOutlierIndicesBySigma(averages);

        // 4. 剔除异常索引，保留标准圆
        var filteredDetection = detections
            .Where((detection, index) => !outlierIndicesBySigma.Contains(index)).ToList();

        // 5. 返回新的标准检测结果
        return new YoloResult<Detection>(filteredDetection.ToArray())
        {
            ImageSize = detections.ImageSize,
            Speed = detections.Speed
        };
    }

    /// <summary>
    /// 筛选方形检测结果（宽高比接近 1 的视为正方形）
    /// </summary>
    /// <param name="detections">原始检测结果</param>
    /// <param name="tolerance">宽高比下限（宽/高 与 高/宽 均不得小于该值），越大越严格，默认 0.8</param>
    /// <returns>仅保留正方形的检测结果列表</returns>
    public static List<Detection> FilterSquare(YoloResult<Detection> detections, double tolerance = 0.8)
    {
        // 空值判断
        if (detections == null || detections.Count == 0)
        {
            // A new empty list is returned for null or empty input, so callers may add to it.
            return new List<Detection>();
        }

        // 提前分配容量，减少 GC
        var resultList = new List<Detection>(detections.Count);
        // Both width/height and height/width must reach tolerance. At 0.8, a 100×90 box gives 1.11
        // and 0.90 and is kept, while 100×75 gives 0.75 and is dropped. A tolerance above 1 keeps
        // nothing. A zero width or height makes one ratio 0 (or NaN for 0×0), so the box is
        // dropped.
        resultList.AddRange(
            detections
                .Select(detection => new
                {
                    detection,
                    aspectRatio = (double)detection.Bounds.Width / detection.Bounds.Height
                })
                .Select(a => new
                {
                    a.detection,
                    a.aspectRatio,
                    inverseAspect = (double)a.detection.Bounds.Height / a.detection.Bounds.Width
                })
                .Where(a => a.aspectRatio >= tolerance && a.inverseAspect >= tolerance)
                .Select(a => a.detection));

        // Kept detections stay in input order.
        return resultList;
    }


    /// <summary>
    /// 计算视野中心并找到距离其最近的检测目标
    /// </summary>
    /// <param name="detections">YOLO检测结果集合</param>
    /// <param name="centerRadius">中心容忍半径（0 表示仅找绝对中心）</param>
    /// <returns>距离视野中心最近的检测目标，无目标返回null</returns>
    public static Detection? FindCenteredDetection(YoloResult<Detection> detections, double centerRadius)
    {

        if (detections.Count == 0)
            return null;


        // 1. 计算视野中心坐标（图片中心）
        double frameCenterX = detections.ImageSize.Width / 2.0;
        // Double division keeps half pixels, so a 640×480 frame has its centre at (320, 240).
        double frameCenterY = detections.ImageSize.Height / 2.0;

        // Stays null unless some box lies within the radius.
        Detection? closestDetection = null;
        double minDistanceSquare = double.MaxValue;

        foreach (Detection detection in detections)
        {
            // 2. 计算目标物体几何中心
            double objectCenterX = detection.Bounds.X + detection.Bounds.Width / 2.0;
            // Box centres are also fractional, so X=300 with Width=41 gives 320.5.
            double objectCenterY = detection.Bounds.Y + detection.Bounds.Height / 2.0;

            // 3. 计算目标中心 与 视野中心 的距离（平方距离，高效不开方）
            double dx = objectCenterX - frameCenterX;
            double dy = objectCenterY - frameCenterY;
            // Squared distances are compared against the squared radius. A radius of 0 keeps only
            // boxes exactly on the centre, and a negative radius acts like its absolute value.
            double distanceSquare = dx * dx + dy * dy;

            // 4. 中心过滤：必须在容忍半径内
            if (distanceSquare > centerRadius * centerRadius)
                continue;

            // 5. 寻找最近目标
            if (!(distanceSquare < minDistanceSquare)) continue;
            // The strict less-than means that on ties the first box in enumeration order wins.
            minDistanceSquare = distanceSquare;
            closestDetection = detection;
        }

        return closestDetection;
    }
}
