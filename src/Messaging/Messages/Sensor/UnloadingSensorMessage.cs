using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Sensor;

namespace Torbelio.Baselib.Messaging.Messages.Sensor;

/// <summary>
/// Reports the state of one unloading sensor.
/// </summary>
public class UnloadingSensorMessage : SensorMessageBase
{
    public UnloadingSensor Sensor { get; }
}
