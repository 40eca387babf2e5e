/*
 * Defines a sensor message whose Sensor reads the inherited Code as an int and looks it up as an
 * InspectWorkstationSensor.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    public class InspectWorkstationSensorMessage : SensorMessageBase, IMessage
    {
        public Enums.Sensor.InspectWorkstationSensor Sensor => Enums.Sensor.InspectWorkstationSensor.OfValue((int)Code);
    }
}
