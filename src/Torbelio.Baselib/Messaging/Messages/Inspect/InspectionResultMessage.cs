using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

public class InspectionResultMessage : MessageBase, IMessage
{
    public InspectionResultMessage() : base(MessageType.InspectionResult, MessageSource.Inspection)
    {
    }

    /// <summary>
    /// 工位ID
    /// <br />«实例化后传入»
    /// </summary>
    public int WorkstationId { get; set; }

    /// <summary>
    /// 托盘ID
    /// </summary>
    public string TrayId { get; set; }

    /// <summary>
    /// 产品序号
    /// </summary>
    public int WorkpieceIndex { get; set; }

    /// <summary>
    /// 产品光源位置
    /// <br />«实例化后传入»
    /// </summary>
    public SurfaceType SurfaceType { get; set; }

    /// <summary>
    /// 算法检测结果
    /// </summary>
    public Compunet.YoloSharp.Data.YoloResult<Compunet.YoloSharp.Data.Detection> Result { get; set; }

    /// <summary>
    /// 检测图像
    /// </summary>
    public byte[] Image { get; init; }
    
    /// <summary>
    /// 图片宽度
    /// <br />«实例化后传入»
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// 图片高度
    /// <br />«实例化后传入»
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// 图像格式
    /// </summary>
    public PixelType PixelType { get; set; }

    /// <summary>
    /// 拍照耗时
    /// </summary>
    public TimeSpan TakePhoto { get; set; }

    /// <summary>
    /// Builds a new InspectionResult on every read from the current property values.
    /// </summary>
    public InspectionResult InspectionResult => new(WorkstationId, TrayId, WorkpieceIndex, SurfaceType, Result, TakePhoto);
    
    /// <summary>
    /// No detections gives " OK". Three detections give " NG (3 个缺陷)". A null Result also takes the
    /// NG branch, with an empty count.
    /// </summary>
    public override string? Content => Result?.Count == 0 ? " OK" : $" NG ({Result?.Count} 个缺陷)";
}
