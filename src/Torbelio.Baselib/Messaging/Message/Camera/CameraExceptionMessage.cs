/*
 * Defines the Optical-source CameraException message that reports a camera id and failure kind,
 * with optional text.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

public class CameraExceptionMessage(int cameraId, CameraExceptionType exceptionType, string? description = null)
    : MessageBase(MessageType.CameraException, MessageSource.Optical), IMessage
{
    public int CameraId { get; } = cameraId;
    public CameraExceptionType ExceptionType { get; } = exceptionType;

    /// <summary>
    /// Null when the caller gives no description, so readers must allow for its absence.
    /// </summary>
    public string? Description { get; } = description;
}
