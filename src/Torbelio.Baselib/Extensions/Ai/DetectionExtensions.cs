using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Utils.Inspection;
using SixLabors.ImageSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbelio.Baselib.Extensions.Ai
{
    /// <summary>
    /// Converts YoloSharp detections into Defect records and normalized label text.
    /// </summary>
    public static class DetectionExtensions
    {
        /// <summary>
        /// 将单个 YOLO Detection 结果转换为自定义 Defect 对象
        /// 进行类型匹配和几何信息转换
        /// </summary>
        public static Defect ToDefect(this Detection detection, Size imageSize)
        {
            // A class id with no matching DefectType falls back to Unknown instead of yielding
            // null.
            return new Defect
            {
                Type = (BaseEnum.OfValue<DefectType>(detection.Name.Id)) ?? DefectType.Unknown,
                Bounds = detection.Bounds,
                ImageSize = imageSize,
                Confidence = detection.Confidence
            };
        }

        /// <summary>
        /// Produces one line of class id, x, y, w, h relative to the image size, plus confidence; x
        /// and y are the box centre, as the YOLO label format takes them.
        /// </summary>
        public static string ToStrings(this Detection detection, Size imageSize)
        {
            int width = detection.Bounds.Width;
            int height = detection.Bounds.Height;
            int x = detection.Bounds.X;
            int y = detection.Bounds.Y;
            int classId = detection.Name.Id;

            // Example: a centre x of 320 in a 640-wide image gives 0.500000; a zero image size
            // produces infinity or NaN.
            double xRel = (x + width / 2.0) / imageSize.Width;
            double yRel = (y + height / 2.0) / imageSize.Height;
            double wRel = (double)width / imageSize.Width;
            double hRel = (double)height / imageSize.Height;
            // The invariant culture keeps the decimal point fixed regardless of system locale.
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            return string.Format(culture, "{0} {1:F6} {2:F6} {3:F6} {4:F6} {5:F4}",
                classId, xRel, yRel, wRel, hRel, detection.Confidence);
        }

        /// <summary>
        /// 检查是否所有 Detection 都属于指定类型
        /// </summary>
        public static bool IsSameType(this List<Detection> detections, DefectType defectType) =>
            detections.All(d => (DefectType.OfYolo(d)) == defectType);
    }
}
