/*
 * Target-mean detect request for one camera index, sharing the OpticsDetect type and Optical
 * source with the other detect messages.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.OpticsDetect;

/// <summary>
/// 均值检测消息
/// </summary>
public class TargetMeanDetectMessage : MessageBase
{
    public TargetMeanDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
    {
    }

    /// <summary>
    /// 相机索引
    /// </summary>
    public int CameraId { get; set; }
}
