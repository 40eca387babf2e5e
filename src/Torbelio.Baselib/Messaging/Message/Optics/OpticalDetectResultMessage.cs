/*
 * Optical detection result for one camera, carrying either computed ImageMetrics or an error text.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Messaging.Message.Optics
{
    public class OpticalDetectResultMessage : MessageBase
    {
        public OpticalDetectResultMessage() : base(MessageType.OpticalDetectResult, MessageSource.Optical)
        {
        }

        public int CameraId { get; set; }

        public ImageMetrics? ImageMetrics { get; set; }

        public string? Error { get; set; }

        /// <summary>
        /// Success depends only on ImageMetrics being present; Error is never consulted.
        /// </summary>
        public bool Success => ImageMetrics != null;
    }
}
