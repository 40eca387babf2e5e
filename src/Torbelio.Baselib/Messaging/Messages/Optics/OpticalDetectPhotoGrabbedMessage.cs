/*
 * Carries one grabbed optical-detection image and its camera id, reusing the photo base class with
 * the OpticalDetectPhotoGrabbed type.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Messages.Camera;

namespace Torbelio.Baselib.Messaging.Messages.Optics;

public class OpticalDetectPhotoGrabbedMessage : PhotoCapturedMessageBase, IMessage
{
    public OpticalDetectPhotoGrabbedMessage(int cameraId, byte[] image)
        : base(cameraId, image, MessageType.OpticalDetectPhotoGrabbed)
    {
    }
}
