/*
 * Result of inspecting one surface of one workpiece, carrying the YOLO detections plus the image
 * and its geometry for display. Two computed properties derive a result record and a status text
 * from these fields.
 */
using System.Diagnostics.CodeAnalysis;
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;
// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Inspect
{
    public class InspectionResultMessage : MessageBase, IMessage
    {
        public InspectionResultMessage() : base(MessageType.InspectionResult, MessageSource.Inspection)
        {
        }

        /// <summary>
        /// 工位ID
        /// </summary>
        public int WorkstationId { get; set; }

        /// <summary>
        /// 托盘ID
        /// </summary>
        public string TrayId { get; set; }

        /// <summary>
        /// 工件索引
        /// </summary>
        public int WorkpieceIndex { get; set; }

        /// <summary>
        /// 表面类型
        /// </summary>
        public SurfaceType SurfaceType { get; set; }

        /// <summary>
        /// 检测结果
        /// </summary>
        public YoloResult<Detection>? Result { get; set; }

        /// <summary>
        /// 用于界面显示的图像数据
        /// </summary>
        public byte[] Image { get; init; }

        public int Width { get; set; }
        public int Height { get; set; }
        public PixelType PixelType { get; set; }

        public TimeSpan TakePhoto { get; set; }


        /// <summary>
        /// A new InspectionResult is built on every read from the current values; the image, size
        /// and pixel type are not part of it.
        /// </summary>
        public InspectionResult InspectionResult =>
            new(WorkstationId, TrayId, WorkpieceIndex, SurfaceType, Result, TakePhoto);

        /// <summary>
        /// Zero detections give " OK"; otherwise the NG text includes the count, e.g. three
        /// detections give " NG (3 个缺陷)".
        /// </summary>
        public override string? Content => Result?.Count == 0 ? $" OK" : $" NG ({Result?.Count} 个缺陷)";
    }
}
