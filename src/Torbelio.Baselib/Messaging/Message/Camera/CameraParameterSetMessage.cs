/*
 * Defines an Optical-source message that sets one named parameter on one camera.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

public class CameraParameterSetMessage : MessageBase, IMessage
{
    public CameraParameterSetMessage(int cameraId, string parameterName, object value) : base(
        MessageType.CameraParameterSet,MessageSource.Optical)
    {
        CameraId = cameraId;
        ParameterName = parameterName;
        Value = value;
    }

    public int CameraId { get;  }
    public string ParameterName { get;  }
    /// <summary>
    /// The value is an untyped object, so the receiver must cast it to whatever type the named
    /// parameter needs.
    /// </summary>
    public object Value { get; } 
}
