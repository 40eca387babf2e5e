/*
 * Defines a sensor message that casts its inherited Code to int and looks it up as a
 * MarkingWorkstationSensor.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    public class MarkingWorkstationSensorMessage : SensorMessageBase, IMessage
    {
        public Enums.Sensor.MarkingWorkstationSensor Sensor => Enums.Sensor.MarkingWorkstationSensor.OfValue((int)Code);
    }
}
