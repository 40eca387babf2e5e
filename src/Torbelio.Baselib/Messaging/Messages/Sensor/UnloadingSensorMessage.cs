using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

/// <summary>
/// Reports the state of one unloading sensor.
/// </summary>
public class UnloadingSensorMessage : SensorMessageBase
{
    public UnloadingSensorMessage() : base(MessageType.UnloadingSensor)
    {
    }

    public UnloadingSensor Sensor { get; }
}
