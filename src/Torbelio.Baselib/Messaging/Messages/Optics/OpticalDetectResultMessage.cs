/*
 * Carries one camera's optical detection outcome through the messaging layer, fixed to the
 * OpticalDetectResult type and Optical source. Success depends only on whether ImageMetrics is
 * set, not on Error.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Messaging.Messages.Optics;

public class OpticalDetectResultMessage : MessageBase, IMessage
{
    public OpticalDetectResultMessage() : base(MessageType.OpticalDetectResult, MessageSource.Optical)
    {
    }

    public int CameraId { get; set; }

    /// <summary>
    /// 检测结果 - 包含灰度值、梯度值等
    /// </summary>
    public ImageMetrics? ImageMetrics { get; set; }

    /// <summary>
    /// 错误信息
    /// </summary>
    public string? Error { get; set; }

    // 成功标志
    public bool Success => ImageMetrics != null;

    public OpticsDetectPurpose Purpose { get; set; }
}
