/*
 * Defines an Inspection-source message for the start of inspection photo taking. It uses the same
 * frame-to-workpiece arithmetic as the grabbed message.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Inspect;

public class InspectionTakePhotoStartMessage : MessageBase, IMessage
{
    public InspectionTakePhotoStartMessage() : base(MessageType.InspectionTakePhotoStart, MessageSource.Inspection)
    {
    }

    public int CameraId { get; set; }
    public int FrameNum { get; set; }

    
    public int WorkpieceIndex
    {
        get
        {
            // With FrameNum 5, (5 - 1) / 2 gives workpiece 2.
            return (this.FrameNum - 1) / 2;
        }
    }
    
    
    public SurfaceType SurfaceType
    {
        get
        {
            // FrameNum 5 gives (5 - 1) % 2 = 0, and FrameNum 6 gives 1.
            return BaseEnum.OfValue<SurfaceType>((this.FrameNum - 1) % 2);
        }
    }


}
