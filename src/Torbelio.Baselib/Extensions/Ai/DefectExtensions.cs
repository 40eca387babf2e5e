using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Extensions.Images;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Utils.Inspection;
using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Extensions.Ai
{
    /// <summary>
    /// Defect 与 YOLO Detection 之间的双向转换扩展方法
    /// </summary>
    public static class DefectExtensions
    {
        /// <summary>
        /// 将 Defect 列表转换为 YoloSharp 的 Detection 列表（跳过无类型或空边框的缺陷）
        /// </summary>
        public static List<Detection> ToYoloDetections(this List<Defect> defects) =>
            defects
                .Where(d => d.Type is not null && !d.Bounds.IsEmpty)
                .Select(d => d.ToYoloDetection())
                .ToList();
        
        /// <summary>
        /// 将 Detection 列表转换为 YOLO 检测结果对象（YoloResult）
        /// 此对象可直接传递给 Compunet.YoloSharp.Extension.YoloExtensions.DrawImage() 进行检测框可视化渲染
        /// </summary>
        /// <param name="detections">检测结果列表</param>
        /// <param name="imageSize">原始图像尺寸（用于归一化坐标），通常为 input.Size</param>
        /// <param name="speed">推理速度统计（可选，用于在图像上显示推理延迟）</param>
        /// <returns>可直接用于 YoloExtensions.DrawImage() 的 YoloResult 对象</returns>
        public static YoloResult<Detection> ToYoloResult(this List<Detection> detections, Size imageSize,
            SpeedResult? speed = null) =>
            new(detections.ToArray())
            {
                ImageSize = imageSize,
                Speed = speed ?? default
            };
    }
}
