/*
 * Defines the common shape of photo-captured messages and a factory that picks the concrete
 * message class from a capture purpose. The base fixes the source to Optical, and each subclass
 * supplies its own message type. Create looks the purpose up in a static table of constructors and
 * returns a message holding only the camera id and image, with PixelType preset to Mono8. Callers
 * then fill in the remaining metadata, for example through FromFrameEvent.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Message.OpticsDetect;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

public abstract class PhotoCapturedMessageBase : MessageBase
{
    /// <summary>
    /// Width, gain, frame numbers and the other metadata stay at their zero defaults until they are
    /// set; the image array reference is stored as given.
    /// </summary>
    public PhotoCapturedMessageBase(int cameraId, byte[] image,MessageType messageType) : base(messageType, MessageSource.Optical)
    {
        CameraId = cameraId;
        Image = image;
        PixelType = PixelType.Mono8;
        
    }

    /// <summary>
    /// 相机id(识别当前图像来自哪个相机)
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    /// 采集成功的图像数据
    /// </summary>
    public byte[] Image { get; init; }

    /// <summary>
    /// 采集成功的图像宽度
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    ///  采集成功的图像高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// 图像帧长度，单位：字节
    /// </summary>
    public int FrameLength { get; set; }
    
    /// <summary>
    /// 采集成功时的曝光时间，单位：微秒
    /// </summary>
    public long ExposureTime { get; set; }
    
    /// <summary>
    /// 图像增益
    /// </summary>
    public double Gain { get; set; }
    
    /// <summary>
    /// 图像平均亮度
    /// </summary>
    public int AverageBrightness { get; set; }
    
    /// <summary>
    /// 图像像素格式
    /// </summary>
    public PixelType PixelType { get; set; }
    
    /// <summary>
    /// 图像帧号
    /// </summary>
    public int FrameNum { get; set; }
    
    /// <summary>
    /// 图像序号
    /// </summary>
    public int TriggerIndex { get; set; }
    
    /// <summary>
    /// 图像采集系统时间
    /// </summary>
    public TimeSpan TakePhotoTime {get; set;} = TimeSpan.Zero;
}

public static class PhotoCapturedMessageFactory
{
    /// <summary>
    /// Holds one creator per supported purpose, and a purpose missing from this table makes Create
    /// throw.
    /// </summary>
    private static readonly Dictionary<CapturePurpose, Func<int, byte[], PhotoCapturedMessageBase>> MessageCreators =
        new()
        {
            { CapturePurpose.TemplateExtract, (cameraId, image) => new TemplateExtractPhotoGrabbedMessage(cameraId, image) },
            { CapturePurpose.OpticalDetect, (cameraId, image) => new OpticalDetectPhotoGrabbedMessage(cameraId, image) },
            {CapturePurpose.TrayBrowse, (cameraId, image) => new TrayBrowsePhotoGrabbedMessage(cameraId, image) },
            {CapturePurpose.Inspection, (cameraId, image) => new Inspect.InspectionTakePhotoGrabbedMessage(cameraId, image) },
        };

    public static PhotoCapturedMessageBase Create(CapturePurpose purpose, int cameraId, byte[] image)
    {
        // For example, Create(CapturePurpose.Inspection, 1, bytes) returns an
        // InspectionTakePhotoGrabbedMessage with CameraId 1; an unlisted purpose raises
        // NotSupportedException naming purpose.Code.
        if (MessageCreators.TryGetValue(purpose, out var creator))
        {
            return creator(cameraId, image);
        }

        throw new NotSupportedException($"Unsupported CapturePurpose: {purpose.Code}");
    }
}

/// <summary>
/// 图像拍照消息
/// </summary>
public class TrayBrowsePhotoGrabbedMessage(int cameraId, byte[] image)
    : PhotoCapturedMessageBase(cameraId, image,MessageType.TrayBrowsePhotoGrabbed), IMessage;
