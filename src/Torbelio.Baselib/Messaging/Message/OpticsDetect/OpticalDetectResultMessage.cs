/*
 * Camera detection result carrying ImageMetrics or an error text, tagged with the
 * OpticsDetectPurpose it answers. Success is true exactly when ImageMetrics is set, whatever Error
 * holds. It is sent as an IMessage of type OpticalDetectResult from the Optical source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.OpticsDetect
{
    public class OpticalDetectResultMessage : MessageBase, IMessage
{
        public OpticalDetectResultMessage() : base(MessageType.OpticalDetectResult, MessageSource.Optical)
        {
        }

    public int CameraId { get; set; }


    // 图像指标计算结果
    public Model.Optics.ImageMetrics?  ImageMetrics { get; set; } 

    /// <summary>
    /// 错误信息
    /// </summary>
    public string? Error { get; set; }

    /// <summary>
    /// 相机检测用途
    /// </summary>
    public Enums.Optics.OpticsDetectPurpose Purpose { get; set; }

    /// <summary>
    /// 相机检测是否成功
    /// </summary>
    public bool Success => ImageMetrics != null;
}
}
