/*
 * Event data pairing a grabbed frame with the purpose it was captured for.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

public interface IFrameGrabbedEventArgs
{
    public ICameraFrame CameraFrame { get; }

    public CapturePurpose CapturePurpose { get; }
}
