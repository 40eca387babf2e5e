/*
 * Camera detect request that combines a purpose with an exposure time, an object distance and a
 * target mean. It is one IMessage of type OpticsDetect from the Optical source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace


namespace Torbelio.Baselib.Messaging.Message.OpticsDetect
{
   /// <summary>
/// 相机检测消息
/// </summary>
public class OpticsDetectMessage : MessageBase, IMessage
{
    public OpticsDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
    {
    }

    public int CameraId { get; set; }

    // 用途
    public OpticsDetectPurpose Purpose { get; set; }
    public long ExposureTime { get; set; }
    public double ObjectDistance { get; set; }
    public double TargetMean { get; set; }
}
}
