/*
 * Reports one system sensor and its active state under the SystemSensor type. SensorMessageBase
 * sets the Io source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class SystemSensorMessage : SensorMessageBase
{
    public SystemSensorMessage(SystemSensor sensor, bool isActive) : base(MessageType.SystemSensor, isActive)
    {
        Sensor = sensor;
    }

    public SystemSensor Sensor { get; }
}
