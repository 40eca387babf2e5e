/*
 * Exposure detect message for one camera carrying the final exposure time in microseconds as a
 * long, typed OpticsDetect from the Optical source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.OpticsDetect;

/// <summary>
/// 曝光检测消息负载
/// </summary>
public class ExposureDetectMessage : MessageBase
{
    public ExposureDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
    {
    }

    /// <summary>
    /// 相机索引
    /// </summary>
    public int CameraId { get; set; }
    /// <summary>
    /// 最终曝光时间微秒
    /// </summary>
    public long ExposureTimeOptimal { get; set; }
}
