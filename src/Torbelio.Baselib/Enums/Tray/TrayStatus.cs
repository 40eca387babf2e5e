/*
 * Tracks a tray through processing: empty, pending, loaded, inspecting, completed, or in error.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Tray;

public class TrayStatus:BaseEnum
{
    
    /// <summary>
    /// Private, so no other statuses can be created outside this class.
    /// </summary>
    private TrayStatus(string code, string desc) : base(code, desc)
    {
    }
    
    public static readonly TrayStatus Empty = new(nameof(Empty), "空托盘");
    public static readonly  TrayStatus Pending = new(nameof(Pending), "待处理");
    public static readonly  TrayStatus Loaded = new(nameof(Loaded), "已加载");
    public static readonly  TrayStatus Inspecting = new(nameof(Inspecting), "检测中");
    public static readonly  TrayStatus Completed = new(nameof(Completed), "检测完成"); // 检测完成，等待下料
    public static readonly  TrayStatus Error = new(nameof(Error), "异常状态"); // 用于管理 检测出错，等待人工干预
}
