using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

/// <summary>
/// Reports the state of one transport sensor.
/// </summary>
public class TransportSensorMessage : SensorMessageBase
{
    public TransportSensorMessage() : base(MessageType.TransportSensor)
    {
    }

    public TransportSensor Sensor { get; }
}
