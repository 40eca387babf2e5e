/*
 * Reports one unloading sensor and its active state under the UnloadingSensor type.
 * SensorMessageBase sets the Io source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

public class UnloadingSensorMessage : SensorMessageBase
{
    public UnloadingSensorMessage(UnloadingSensor sensor, bool isActive) : base(MessageType.UnloadingSensor, isActive)
    {
        Sensor = sensor;
    }

    public UnloadingSensor Sensor { get; }
}
