/*
 * Object-distance detect message holding one camera id, typed OpticsDetect from the Optical source
 * like the other detect requests here.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.OpticsDetect;

/// <summary>
/// 物距检测消息
/// </summary>
public class ObjectDistanceDetectMessage : MessageBase
{
    public ObjectDistanceDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
    {
    }

    public int CameraId { get; set; }
}
