using Torbelio.Baselib.Messaging.Message.Camera;
using Torbelio.Baselib.Model.Camera;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Extensions.Optics;

public static class PhotoCapturedMessageExtensions
{
    /// <summary>
    /// Copies frame metadata onto the message; CameraId, Image and TakePhotoTime are left
    /// unchanged.
    /// </summary>
    public static void FromFrameEvent<T>(this T msg, IFrameGrabbedEventArgs frameEventArgs)
        where T : PhotoCapturedMessageBase
    {

        msg.ExposureTime = frameEventArgs.CameraFrame.ExposureTime;
        msg.Gain = frameEventArgs.CameraFrame.Gain;
        msg.AverageBrightness = frameEventArgs.CameraFrame.AverageBrightness;
        // Casting to ushort wraps sizes above 65535; for example 70000 becomes 4464.
        msg.Width = (ushort)frameEventArgs.CameraFrame.Image.Width;
        msg.Height = (ushort)frameEventArgs.CameraFrame.Image.Height;
        // Frame lengths above 65535 bytes also wrap; a 5,000,000 byte frame becomes 19264.
        msg.FrameLength = (ushort)frameEventArgs.CameraFrame.FrameLen;
        msg.PixelType = frameEventArgs.CameraFrame.Image.PixelType;
        msg.FrameNum = frameEventArgs.CameraFrame.FrameNum;
        msg.TriggerIndex = frameEventArgs.CameraFrame.TriggerIndex;

    }
}
