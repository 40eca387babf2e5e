/*
 * Reports a fault on one camera with its id, the kind of exception and an optional description,
 * which is null when omitted. It is typed CameraException with Optical as its source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class CameraExceptionMessage : MessageBase, IMessage
{
    public CameraExceptionMessage(int cameraId, CameraExceptionType exceptionType, string? description = null) : base(
        MessageType.CameraException, MessageSource.Optical)
    {
        CameraId = cameraId;
        ExceptionType = exceptionType;
        Description = description;
    }

    public int CameraId { get; }

    public CameraExceptionType ExceptionType { get; }

    public string? Description { get; }
}
