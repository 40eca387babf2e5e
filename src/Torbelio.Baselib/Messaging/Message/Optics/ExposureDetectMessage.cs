/*
 * Optics detect message carrying a camera id and an optimal exposure time under the shared
 * OpticsDetect message type.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.Optics
{
    public class ExposureDetectMessage : MessageBase
    {
        public ExposureDetectMessage() : base(MessageType.OpticsDetect, MessageSource.Optical)
        {
        }

        public int CameraId { get; set; }

        public long ExposureTimeOptimal { get; set; } // //在像素亮度等级(后续会转化为亮度)为targetMean下的理想曝光时间
    }
}
