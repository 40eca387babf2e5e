/*
 * Holds one camera's acquisition settings, with defaults for a hardware-triggered monochrome
 * camera. Set lets callers assign any writable public property by its name at run time through
 * reflection.
 */
using System.Reflection;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Config.Optics;

public class CameraParameter
{
    public int CameraId { get; set; }
    /// <summary>
    /// This is a public field rather than a property, so Set finds nothing under this name and
    /// leaves it unchanged.
    /// </summary>
    public TransportLayerType TransportLayerType = TransportLayerType.GigE;
    public string SerialNumber { get; set; } = string.Empty;
    public long ExposureTime { get; set; } = 8000;
    public double Gain { get; set; } = 9;
    public TriggerMode TriggerMode { get; set; } = TriggerMode.On;
    public GrabStrategy GrabStrategy { get; set; } = GrabStrategy.OneByOne;
    public ShutterMode ShutterMode { get; set; } = ShutterMode.Global;
    public ExposureAutoMode ExposureAutoMode { get; set; } = ExposureAutoMode.Off;
    public ImagingMode ImagingMode { get; set; } = ImagingMode.Monochrome;
    public TriggerSource TriggerSource { get; set; } = TriggerSource.Line0;
    public TriggerPolarity TriggerPolarity { get; set; } = TriggerPolarity.RisingEdge;
    public PixelType PixelType { get; set; } = PixelType.Mono8;
    public AcquisitionMode AcquisitionMode { get; set; } = AcquisitionMode.Continuous;
    /// <summary>
    /// The attributes take effect only when a validator checks the object, and the property starts
    /// null.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Required]
    [System.ComponentModel.DataAnnotations.StringLength(32)]
    public string CameraName { get; set; }
    /// <summary>
    /// These properties have no initializer, so they start at zero.
    /// </summary>
    public int TriggerFilter { get; set; }
    public int TriggerDelay { get; set; }
    public int OutputQueueSize { get; set; }
    public double AcquisitionFrameRate { get; set; }
    public double Snr { get; set; }
    public int PackageSize { get; set; }
    public int HeartbeatTimeout { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }

    public void Set<T>(string key, T value)
    {
        // GetProperty matches the name exactly and case-sensitively, and a null key throws
        // ArgumentNullException.
        PropertyInfo property = GetType().GetProperty(key);
        // An unknown or read-only name is skipped without any error.
        if (property != null && property.CanWrite)
        {
            // A value whose runtime type does not fit the property throws ArgumentException, for
            // example Set("Width", 5L).
            property.SetValue(this, value);
        }
    }
}
