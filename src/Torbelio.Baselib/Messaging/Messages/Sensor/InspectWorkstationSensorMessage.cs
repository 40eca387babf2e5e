/*
 * Reports one inspect-workstation sensor and whether it is active. The Io source and the active
 * flag come from SensorMessageBase.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class InspectWorkstationSensorMessage : SensorMessageBase
{
    public InspectWorkstationSensorMessage(InspectWorkstationSensor sensor, bool isActive) : base(MessageType.InspectWorkstationSensor, isActive)
    {
        Sensor = sensor;
    }

    public InspectWorkstationSensor Sensor { get; }
}
