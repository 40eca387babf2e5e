/*
 * Reports one loading sensor and its active state under the LoadingSensor type. SensorMessageBase
 * sets the Io source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class LoadingSensorMessage : SensorMessageBase
{
    public LoadingSensorMessage(LoadingSensor sensor, bool isActive) : base(MessageType.LoadingSensor, isActive)
    {
        Sensor = sensor;
    }

    public LoadingSensor Sensor { get; }
}
