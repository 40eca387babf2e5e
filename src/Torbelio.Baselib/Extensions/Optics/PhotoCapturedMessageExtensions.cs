/*
 * Copies capture metadata from a grabbed-frame event onto a photo-captured message, in place. The
 * message's CameraId and Image bytes are left untouched, so the factory-built message keeps its
 * identity and only gains the frame's details.
 */
using Torbelio.Baselib.Messaging.Message.Camera;
using Torbelio.Baselib.Model.Camera;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Extensions.Optics;

public static class PhotoCapturedMessageExtensions
{
    /// <summary>
    /// Generic over T so any PhotoCapturedMessageBase subtype can be filled without casting;
    /// nothing is returned.
    /// </summary>
    public static void FromFrameEvent<T>(this T msg, IFrameGrabbedEventArgs frameEventArgs)
        where T : PhotoCapturedMessageBase
    {

        msg.ExposureTime = frameEventArgs.CameraFrame.ExposureTime;
        msg.Gain = frameEventArgs.CameraFrame.Gain;
        msg.AverageBrightness = frameEventArgs.CameraFrame.AverageBrightness;
        // Width, Height and PixelType come from the frame's Image; the other values come from the
        // frame itself.
        msg.Width = (int)frameEventArgs.CameraFrame.Image.Width;
        msg.Height = (int)frameEventArgs.CameraFrame.Image.Height;
        msg.FrameLength = (int)frameEventArgs.CameraFrame.FrameLen;
        msg.PixelType = frameEventArgs.CameraFrame.Image.PixelType;
        msg.FrameNum = frameEventArgs.CameraFrame.FrameNum;
        msg.TriggerIndex = frameEventArgs.CameraFrame.TriggerIndex;

    }
}
