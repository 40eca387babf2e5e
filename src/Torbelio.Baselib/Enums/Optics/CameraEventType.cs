/*
 * Enumerates camera events as instances of a sealed BaseEnum subclass, grouped as lifecycle,
 * diagnostic, line-trigger and timer events. Valid is a computed property that builds a new list
 * of only ExposureEnd, FrameStart and FrameEnd on each read. Because it is a property rather than
 * a static field initializer, it reads the instances after they are initialized, even though they
 * are declared below it.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public sealed class CameraEventType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的事件类型
    /// </summary>
    public static IReadOnlyList<CameraEventType> Valid =>
    [
        ExposureEnd,
        FrameStart,
        FrameEnd
    ];
    #region 静态实例
    // 常用生命周期事件
    public static readonly CameraEventType ExposureEnd = new("ExposureEnd", "曝光结束");
    public static readonly CameraEventType FrameStart = new("FrameStart", "帧开始");
    public static readonly CameraEventType FrameEnd = new("FrameEnd", "帧结束");
    /// <summary>
    /// AcquisitionStart and AcquisitionEnd are lifecycle events that Valid leaves out.
    /// </summary>
    public static readonly CameraEventType AcquisitionStart = new("AcquisitionStart", "采集开始");
    public static readonly CameraEventType AcquisitionEnd = new("AcquisitionEnd", "采集结束");
    // 诊断 / 异常
    public static readonly CameraEventType BlockDiscard = new("BlockDiscard", "图像丢弃");
    public static readonly CameraEventType BlockError = new("BlockError", "图像错误");
    // 外触发
    public static readonly CameraEventType Line0RisingEdge = new("Line0RisingEdge", "外触发线0上升沿");
    public static readonly CameraEventType Line0FallingEdge = new("Line0FallingEdge", "外触发线0下降沿");
    public static readonly CameraEventType Line1RisingEdge = new("Line1RisingEdge", "外触发线1上升沿");
    public static readonly CameraEventType Line1FallingEdge = new("Line1FallingEdge", "外触发线1下降沿");
    // 定时
    public static readonly CameraEventType Timer0Start = new("Timer0Start", "定时器0开始");
    public static readonly CameraEventType Timer0End = new("Timer0End", "定时器0结束");
    #endregion
}
