/*
 * Asks one camera to set a named parameter and is typed CameraParameterSet. The value is an
 * untyped object, so receivers must cast it to the type the parameter needs.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class CameraParameterSetMessage : MessageBase, IMessage
{
    public CameraParameterSetMessage(int cameraId, string parameterName, object value) : base(
        MessageType.CameraParameterSet, MessageSource.Optical)
    {
        CameraId = cameraId;
        ParameterName = parameterName;
        Value = value;
    }

    public int CameraId { get; }

    public string ParameterName { get; }

    public object Value { get; }
}
