/*
 * Defines a sensor message that looks its inherited Code up as a LoadingSensor value.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor;

public class LoadingSensorMessage : SensorMessageBase, IMessage
{
    public Enums.Sensor.LoadingSensor Sensor => Enums.Sensor.LoadingSensor.OfValue((int)Code);
}
