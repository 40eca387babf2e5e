using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Optics;

/// <summary>
/// Requests an optical check for one camera, giving exposure in microseconds, object distance and
/// target grey level.
/// </summary>
public class OpticsDetectMessage : MessageBase, IMessage
{
    public OpticsDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
    {
    }

    /// <summary>
    /// 相机ID
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    /// 曝光时间 (微秒)
    /// </summary>
    public long ExposureTime { get; set; } // 曝光时间 (微秒)

    /// <summary>
    /// 物距
    /// </summary>
    public double ObjectDistance { get; set; }

    /// <summary>
    /// 目标灰度值
    /// </summary>
    public double TargetMean { get; set; }

    /// <summary>
    /// Copied into OpticalDetectResultMessage.Purpose.
    /// </summary>
    public OpticsDetectPurpose Purpose { get; set; }
}
