/*
 * Shared sensor-message base; IsActive is true when bit 0x80 of the inherited Code is set, so 0x85
 * is active and 0x05 is not.
 */
using Torbelio.Baselib.Messaging.Core;
// ReSharper disable CheckNamespace



namespace Torbelio.Baselib.Messaging.Message.Sensor
{
    public abstract class SensorMessageBase : MessageBase
    {
        public bool IsActive => (uint)(Code & 0x80) != 0;
    }
}
