/*
 * Signals the start of an inspection shot for one camera and frame number.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

/// <summary>
/// FrameNum counts from 1: frame 5 gives WorkpieceIndex 2 and surface value 0, and frame 6 gives
/// index 2 and value 1. Both are computed on each read, so setting FrameNum changes them.
/// </summary>
public class InspectionTakePhotoStartMessage(int cameraId, int frameNum)
    : MessageBase(MessageType.InspectionTakePhotoStart, MessageSource.Optical), IMessage
{
    /// <summary>
    ///     浏览摄像头Id
    /// </summary>
    public int CameraId { get; set; } = cameraId;

    /// <summary>
    ///     拍摄序号，(序号-1)整除2为工件位序；
    ///     (序号-1)取余2为正背面标识
    /// </summary>
    public int FrameNum { get; set; } = frameNum;

    /// <summary>
    ///     工位序号
    /// </summary>
    public int WorkpieceIndex => (FrameNum - 1) / 2;

    /// <summary>
    ///     正反面标识
    /// </summary>
    public SurfaceType SurfaceType => BaseEnum.OfValue<SurfaceType>((FrameNum - 1) % 2);
}
