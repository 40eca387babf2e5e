/*
 * Captured-photo message for template extraction; it adds only its MessageType,
 * TemplateExtractPhotoGrabbed, to the base.
 */
using Torbelio.Baselib.Enums.Message;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class TemplateExtractPhotoGrabbedMessage : PhotoCapturedMessageBase
{
    public TemplateExtractPhotoGrabbedMessage(int cameraId, byte[] image) :
        base(cameraId, image, MessageType.TemplateExtractPhotoGrabbed)
    {
    }
}
