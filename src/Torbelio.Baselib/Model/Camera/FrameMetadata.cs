/*
 * Plain mutable record of one camera frame: frame and capture numbering, device and host
 * timestamps, frame length, timing counters, gain, exposure, brightness and colour values, trigger
 * and I/O state, offsets, lost packets, size, pixel type and capture purpose.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

public class FrameMetadata
{
    public int FrameNum { get; set; }

    public int CaptureSequence { get; set; }

    public long DevTimeStamp { get; set; }
    public long HostTimeStamp { get; set; }
    public long FrameLen { get; set; }
    public int SecondCount { get; set; }
    public int CycleCount { get; set; }
    public int CycleOffset { get; set; }
    public double Gain { get; set; }
    public long ExposureTime { get; set; }
    public int AverageBrightness { get; set; }
    public int Red { get; set; }
    public int Green { get; set; }
    public int Blue { get; set; }
    public int FrameCount { get; set; }
    public int TriggerIndex { get; set; }
    public int Input { get; set; }
    public int Output { get; set; }
    public int OffsetX { get; set; }
    public int OffsetY { get; set; }
    public int LostPacket { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    /// <summary>
    /// PixelType is the only property with an explicit default; Mono8 applies when the producer
    /// does not set it.
    /// </summary>
    public PixelType PixelType { get; set; } = PixelType.Mono8;
    public CapturePurpose CapturePurpose { get; set; }

}
