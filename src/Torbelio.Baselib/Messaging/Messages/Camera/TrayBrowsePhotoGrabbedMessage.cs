/*
 * Captured-photo message for tray browsing; it only fixes the MessageType to
 * TrayBrowsePhotoGrabbed, and all its data lives in the base.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class TrayBrowsePhotoGrabbedMessage : PhotoCapturedMessageBase
{
    public TrayBrowsePhotoGrabbedMessage(int cameraId, byte[] image) : base(cameraId, image,
        MessageType.TrayBrowsePhotoGrabbed)
    {
    }
}
