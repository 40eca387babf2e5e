/*
 * Object-distance detect request holding only a camera id, sent with the same OpticsDetect type as
 * the exposure message.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.Optics
{
    public class ObjectDistanceDetectMessage : MessageBase
    {
        public ObjectDistanceDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
        {
        }

        public int CameraId { get; set; }

    }
}
