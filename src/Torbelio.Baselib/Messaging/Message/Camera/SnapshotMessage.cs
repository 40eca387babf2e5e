/*
 * Defines the Optical-source Snapshot message that carries one image with its pixel format, size
 * and an ROI flag.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

/// <summary>
/// 快照消息
/// </summary>
public class SnapshotMessage : MessageBase,IMessage
{
    public SnapshotMessage(int cameraId, byte[] image, PixelType pixelType, int width, int height,bool isRoi = false) : base(MessageType.Snapshot, MessageSource.Optical)
    {
        CameraId = cameraId;
        Image = image;
        PixelType = pixelType;
        Width = width;
        Height = height;
        // The timestamp is local clock time at construction rather than a camera value, so it
        // marks when the message was built.
        TakePhotoTime = DateTime.Now;
        IsRoi = isRoi;
    }
    
    public int CameraId { get; set; }
    
    public byte[] Image { get; init; }
    
    public int Width { get; set; }
    
    public int Height { get; set; }
    
    public PixelType PixelType { get; set; }

    
    public bool IsRoi { get; set; }

    public DateTime  TakePhotoTime { get; set; } 
    
}
