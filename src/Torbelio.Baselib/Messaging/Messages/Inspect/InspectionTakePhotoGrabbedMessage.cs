/*
 * Carries one grabbed inspection frame plus its tray id. It reads the frame number as counting
 * from 1 and splits it into pairs: frames 1 and 2 map to workpiece 0 with surface values 0 and 1,
 * and frame 3 maps to workpiece 1 with surface value 0.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Messages.Camera;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

public class InspectionTakePhotoGrabbedMessage : PhotoCapturedMessageBase, IMessage
{
    /// <summary>
    /// 托盘ID
    /// </summary>
    public string TrayId { get; set; } = string.Empty;

    public InspectionTakePhotoGrabbedMessage(int cameraId, byte[] image) : base(cameraId, image, MessageType.InspectionTakePhotoGrabbed)
    {
    }

    /// <summary>
    /// 产品序号
    /// </summary>
    public int WorkpieceIndex => (FrameNum - 1) / 2;

    /// <summary>
    /// 产品光源位置
    /// </summary>
    public SurfaceType SurfaceType => BaseEnum.OfValue<SurfaceType>((FrameNum - 1) % 2);
}
