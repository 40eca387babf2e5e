/*
 * Holds application-level settings: name, version, detection accuracy, a UPH count, and nested
 * device and manufacturer records. Clone builds a new instance from these values.
 */
using Torbelio.Baselib.Model.Devices;
namespace Torbelio.Baselib.Config.Common;

public class AppInfo
{
    /// <summary>应用程序名称</summary>
    public string Name { get; set; } = "";

    /// <summary>应用程序版本号</summary>
    public string Version { get; set; } = "1.0.0";

    /// <summary>检出精度</summary>
    public double DetectionAccuracy { get; set; } = 50;

    /// <summary>uph</summary>
    public int Uph { get; set; } = 50000;

    /// <summary>设备信息</summary>
    public DeviceBase Device { get; set; } = new();

    /// <summary>厂商联系人信息</summary>
    public Manufacturer Manufacturer { get; set; } = new();

    /// <summary>
    ///     创建并返回此对象的深拷贝副本
    /// </summary>
    public AppInfo Clone()
    {
        // Strings and numbers are copied as values, and Device and Manufacturer are copied through
        // their own Clone methods, so the copy holds whatever those methods return rather than the
        // original's references.
        return new AppInfo
        {
            Name = Name,
            Version = Version,
            DetectionAccuracy = DetectionAccuracy,
            Uph = Uph,
            Device = Device.Clone(),
            Manufacturer = Manufacturer.Clone()
        };
    }
}
