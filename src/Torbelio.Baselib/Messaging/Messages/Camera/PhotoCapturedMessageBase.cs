using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Messages.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

/// <summary>
/// Shared payload for captured photos. Each subclass fixes only the MessageType. Width, Height,
/// exposure and the other fields are set after construction.
/// </summary>
public abstract class PhotoCapturedMessageBase : MessageBase, IMessage
{
    public PhotoCapturedMessageBase(int cameraId, byte[] image, MessageType messageType) : base(
        messageType, MessageSource.Optical)
    {
        CameraId = cameraId;
        Image = image;
        // Every captured photo starts as Mono8. The producer must overwrite PixelType when the
        // frame uses another format.
        PixelType = PixelType.Mono8;
    }

    /// <summary>
    /// Zero here means the capture time has not been filled in yet.
    /// </summary>
    public TimeSpan TakePhotoTime { get; set; } = TimeSpan.Zero;

    /// <summary>
    ///     相机Id
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    ///     获取到的图像数据
    /// </summary>
    public byte[] Image { get; init; }

    /// <summary>
    ///     拍摄图像宽度
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    ///     拍摄图像高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    ///     图像长度
    /// </summary>
    public int FrameLength { get; set; }

    /// <summary>
    ///     采集图像使用的曝光时间
    /// </summary>
    public long ExposureTime { get; set; }

    /// <summary>
    ///     采集图像使用的增益
    /// </summary>
    public double Gain { get; set; }

    /// <summary>
    ///     图像的平均亮度
    /// </summary>
    public int AverageBrightness { get; set; }

    /// <summary>
    ///     获取到的图像数据格式
    /// </summary>
    public PixelType PixelType { get; set; }

    /// <summary>
    ///     拍摄序号，(序号%3)整除2为正反面标识（序号%3等于0表示正面拍摄，序号%3等于1表示背面拍摄），序号%3等于2为模板拍摄
    /// </summary>
    public int FrameNum { get; set; }

    /// <summary>
    ///     正反面标识序号
    /// </summary>
    public int TriggerIndex { get; set; }
}
