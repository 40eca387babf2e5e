/*
 * Defines a sensor message that casts its inherited Code to int and looks it up as a SystemSensor
 * value.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    public class SystemSensorMessage : SensorMessageBase, IMessage
    {
        public Enums.Sensor.SystemSensor Sensor => Enums.Sensor.SystemSensor.OfValue((int)Code);
    }
}
