/*
 * Read-only view of one acquired frame: device and host timestamps, counters, exposure, gain and
 * colour values, trigger and IO state, offsets, lost packets, and the pixel image. It is
 * disposable.
 */
namespace Torbelio.Baselib.Model.Camera;

/// <summary>
///     The Frame information for Acquired image
/// </summary>
public interface ICameraFrame : IDisposable
{
    public int FrameNum { get; }

    public long DevTimeStamp { get; }

    public long HostTimeStamp { get; }

    public long FrameLen { get; }

    public int SecondCount { get; }

    public int CycleCount { get; }

    public int CycleOffset { get; }

    public double Gain { get; }

    public long ExposureTime { get; }

    public int AverageBrightness { get; }

    public int Red { get; }

    public int Green { get; }

    public int Blue { get; }

    public int FrameCount { get; }

    public int TriggerIndex { get; }

    public int Input { get; }

    public int Output { get; }

    public int OffsetX { get; }

    public int OffsetY { get; }

    public int LostPacket { get; }

    /// <summary>
    /// IImageBase is disposable and cloneable too, so the image has its own release and copy.
    /// </summary>
    public IImageBase Image { get; }
}
