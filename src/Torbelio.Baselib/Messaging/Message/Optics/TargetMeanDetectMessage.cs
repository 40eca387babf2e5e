/*
 * Target-mean detect request carrying only a camera id, under the shared OpticsDetect type and
 * Optical source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.Optics
{
    public class TargetMeanDetectMessage : MessageBase
    {
        public TargetMeanDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
        {
        }

        public int CameraId { get; set; }

    }
}
