/*
 * Message with no payload that announces the inspection photos are done. It is sent with the
 * InspectionTakePhotoComplete type and the Inspection source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

/// <summary>
/// 标志样品外观检测拍照完成 - 图像已广播，直接通知 Marking 服务标刻即可
/// </summary>
public class InspectionTakePhotoCompleteMessage : MessageBase, IMessage
{
    public InspectionTakePhotoCompleteMessage()
        : base(MessageType.InspectionTakePhotoComplete, MessageSource.Inspection)
    {
    }
}
