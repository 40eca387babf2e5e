/*
 * Reports one marking-workstation sensor and whether it is active. The Io source and the active
 * flag come from SensorMessageBase.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class MarkingWorkstationSensorMessage : SensorMessageBase
{
    public MarkingWorkstationSensorMessage(MarkingWorkstationSensor sensor, bool isActive) : base(MessageType.MarkingWorkstationSensor, isActive)
    {
        Sensor = sensor;
    }

    public MarkingWorkstationSensor Sensor { get; }
}
