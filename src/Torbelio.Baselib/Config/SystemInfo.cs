using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Config;

/// <summary>
/// 系统配置
/// </summary>
public class SystemInfo
{
    /// <summary>
    /// 保存图片类型
    /// </summary>
    public SaveImageType SaveImageType { get; set; } = SaveImageType.None;

    /// <summary>
    /// 图片保存根目录
    /// </summary>
    public string ImageRoot { get; set; } = string.Empty;

    /// <summary>
    /// 设备工位个数
    /// </summary>
    public int WorkstationCount { get; set; } = 4;

    /// <summary>
    /// 图片格式类型
    /// </summary>
    public ImageFormat ImageFormat { get; set; } = ImageFormat.Tiff;

    /// <summary>
    /// 深拷贝当前对象
    /// </summary>
    public SystemInfo Clone()
    {
        // Every property is an enum, an int or an immutable string, so copying the members gives a
        // fully independent object.
        return new SystemInfo
        {
            SaveImageType = SaveImageType,
            ImageRoot = ImageRoot,
            WorkstationCount = WorkstationCount,
            ImageFormat = ImageFormat
        };
    }
}
