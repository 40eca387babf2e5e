/*
 * Shared base for the sensor messages. It sets the source to Io and stores the active flag,
 * leaving the sensor enum to each subclass.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public abstract class SensorMessageBase: MessageBase, IMessage
{
    protected SensorMessageBase(MessageType messageType, bool isActive) : base(messageType, MessageSource.Io)
    {
        IsActive = isActive;
    }

    public bool IsActive { get; }
}
