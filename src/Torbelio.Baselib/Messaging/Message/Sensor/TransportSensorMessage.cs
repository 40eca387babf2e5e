using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    /// <summary>
    /// 传送区传感器消息
    /// </summary>
    public class TransportSensorMessage : SensorMessageBase, IMessage
    {
        /// <summary>
        /// 传感器位
        /// </summary>
        public Enums.Sensor.TransportSensor Sensor => Enums.Sensor.TransportSensor.OfValue((int)Code);
    }
}
