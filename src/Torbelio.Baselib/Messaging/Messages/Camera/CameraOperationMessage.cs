/*
 * Commands one camera to perform an operation for a stated capture purpose. It is typed
 * CameraOperateCommand from the Optical source, and all its values are get-only and fixed at
 * construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class CameraOperationMessage : MessageBase, IMessage
{
    /// <summary>
    ///     消息类构造函数
    /// </summary>
    public CameraOperationMessage(int cameraId, CameraOperation cameraOperation, CapturePurpose capturePurpose,
        long exposureTime = 8000L) :
        base(MessageType.CameraOperateCommand, MessageSource.Optical)
    {
        CameraId = cameraId;
        CapturePurpose = capturePurpose;
        // ExposureTime is 8000 when the caller omits it.
        ExposureTime = exposureTime;
        CameraOperation = cameraOperation;
    }

    public int CameraId { get; }

    public CameraOperation CameraOperation { get; }

    public CapturePurpose CapturePurpose { get; }

    public long ExposureTime { get; }
}
