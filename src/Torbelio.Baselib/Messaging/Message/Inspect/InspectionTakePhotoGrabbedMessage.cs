/*
 * Defines the inspection photo message, which derives a workpiece index and surface from a
 * one-based frame number, taking two frames per workpiece.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Message.Camera;
// ReSharper disable CheckNamespace
namespace Torbelio.Baselib.Messaging.Message.Inspect;

public class InspectionTakePhotoGrabbedMessage(int cameraId, byte[] image)
    : PhotoCapturedMessageBase(cameraId, image, MessageType.InspectionTakePhotoGrabbed), IMessage
{
    
    public string TrayId { get; set; }= string.Empty;

    
    public int WorkpieceIndex
    {
        get
        {
            // FrameNum 1 and 2 give workpiece 0, and FrameNum 3 and 4 give workpiece 1.
            return (this.FrameNum - 1) / 2;
        }
    }
    
    public SurfaceType SurfaceType
    {
        get
        {
            // Odd frame numbers map to surface value 0 and even ones to surface value 1.
            return BaseEnum.OfValue<SurfaceType>((this.FrameNum - 1) % 2);
        }
    }
}
