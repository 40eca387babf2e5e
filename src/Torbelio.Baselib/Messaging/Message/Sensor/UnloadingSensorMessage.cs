/*
 * Defines a sensor message that casts its inherited Code to int and looks it up as an
 * UnloadingSensor value.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    public class UnloadingSensorMessage : SensorMessageBase, IMessage
    {
        public Enums.Sensor.UnloadingSensor Sensor => Enums.Sensor.UnloadingSensor.OfValue((int)Code);
    }
}
