/*
 * Holds descriptive settings for the application, such as name, version, a detection accuracy
 * value and a throughput figure, together with its device and manufacturer data.
 */
using Torbelio.Baselib.Model.Devices;

namespace Torbelio.Baselib.Model.System;

public class AppInfo
{
    public string        Name { get; set; } = "";
    public string        Version { get; set; } = "1.0.0";
    public double        DetectionAccuracy { get; set; } = 50;
    public int           Uph { get; set; } = 50000;
    
    public DeviceBase  Device { get; set; }  = new();
    public Manufacturer Manufacturer { get; set; } = new();

    /// <summary>
    /// Copies the plain values directly and passes Device and Manufacturer through their own Clone
    /// methods instead of sharing those references with the copy.
    /// </summary>
    public AppInfo Clone()
    {
        return new AppInfo
               {
                   Name = this.Name,
                   Version = this.Version,
                   DetectionAccuracy = this.DetectionAccuracy,
                   Uph = this.Uph,
                   Device = this.Device.Clone(),
                   Manufacturer = this.Manufacturer.Clone()
               };
    }
}
