/*
 * Lists the events a counter can count as BaseEnum instances: frame start, exposure end, or input
 * on Line0 or Line2. Off means no source is selected.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CounterEventSource(string code, string desc) : BaseEnum(code, desc)
{    
    #region 静态实例
    public static readonly CounterEventSource Off = new("Off", "关闭");
    public static readonly CounterEventSource FrameStart = new("FrameStart", "帧开始");
    public static readonly CounterEventSource ExposureEnd = new("ExposureEnd", "曝光结束");
    public static readonly CounterEventSource Line0 = new("Line0", "Line0 输入");
    public static readonly CounterEventSource Line2 = new("Line2", "Line2 输入"); 
    #endregion
}
