using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

/// <summary>
/// Base for sensor reports. IsActive holds the sensor's on or off state.
/// </summary>
public abstract class SensorMessageBase: MessageBase
{
    protected SensorMessageBase(MessageType messageType) : base(messageType, MessageSource.Io)
    {
    }

    public bool IsActive { get; }
}
