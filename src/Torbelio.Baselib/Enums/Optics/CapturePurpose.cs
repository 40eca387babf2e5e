/*
 * Tags why an image is captured as BaseEnum instances: defect inspection, tray template parameter
 * extraction, tray template optical detection or tray appearance browsing. This lets capture code
 * carry its purpose as a typed value rather than a raw string.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CapturePurpose(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    /// <summary>
    /// 缺陷检测用途 
    /// </summary>
    public static readonly CapturePurpose Inspection = new("Inspection", "缺陷检测");

    /// <summary>
    /// 托盘模板参数提取用途 
    /// </summary>
    public static readonly CapturePurpose TemplateExtract = new("TemplateExtract", "托盘模板参数提取");

    /// <summary>
    /// 托盘模板光学检测
    /// </summary>
    public static readonly CapturePurpose OpticalDetect = new("OpticalDetect", "托盘模板光学检测"); 

    /// <summary>
    /// 托盘外观浏览用途
    /// </summary>
    public static readonly CapturePurpose TrayBrowse = new("TrayBrowse", "托盘外观浏览");

    #endregion
}
