/*
 * Reports one transport sensor and its active state under the TransportSensor type.
 * SensorMessageBase sets the Io source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class TransportSensorMessage : SensorMessageBase
{
    public TransportSensorMessage(TransportSensor sensor, bool isActive) : base(MessageType.TransportSensor, isActive)
    {
        Sensor = sensor;
    }

    public TransportSensor Sensor { get; }
}
