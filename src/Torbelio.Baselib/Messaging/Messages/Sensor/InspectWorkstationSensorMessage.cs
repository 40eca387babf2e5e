using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

/// <summary>
/// Reports the state of one inspection workstation sensor.
/// </summary>
public class InspectWorkstationSensorMessage : SensorMessageBase
{
    public InspectWorkstationSensorMessage() : base(MessageType.InspectWorkstationSensor)
    {
    }

    public InspectWorkstationSensor Sensor { get; }
}
