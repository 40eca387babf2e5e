using Torbelio.Baselib.Model.Devices;

namespace Torbelio.Baselib.Config;

/// <summary>
/// 应用程序信息
/// </summary>
public class AppInfo
{
    /// <summary>
    /// 应用程序名称
    /// </summary>
    public string Name { get; set; } = "";

    /// <summary>
    /// 应用程序版本号
    /// </summary>
    public string Version { get; set; } = "1.0.0";

    /// <summary>
    /// 物理设备信息
    /// </summary>
    public AlisDevice? Device { get; set; }

    /// <summary>
    /// 生产厂商信息
    /// </summary>
    public Manufacturer? Manufacturer { get; set; }

    /// <summary>
    /// 创建当前实例的深拷贝
    /// </summary>
    public AppInfo Clone()
    {
        // Device and Manufacturer are cloned through their own Clone methods, so the copy does not
        // share them. When they are null they stay null.
        return new AppInfo()
        {
            Name = Name,
            Version = Version,
            Device = Device?.Clone(),
            Manufacturer = Manufacturer?.Clone()
        };
    }
}
