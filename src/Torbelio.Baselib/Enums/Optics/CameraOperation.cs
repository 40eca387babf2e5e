/*
 * Names camera operations as BaseEnum instances: starting or stopping grabbing, starting hard- or
 * soft-trigger capture, and issuing a soft trigger.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CameraOperation(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly CameraOperation StartGrabbing = new("StartGrabbing", "启动抓取");
    public static readonly CameraOperation StopGrabbing = new("StopGrabbing", "停止抓取");
    public static readonly CameraOperation StartCaptureTriggerHard = new("StartCaptureTriggerHard", "启动硬触发抓取模式");
    public static readonly CameraOperation StartCaptureTriggerSoft = new("StartTriggerSoft", "启动软触发抓取模式");
    public static readonly CameraOperation SoftTrigger = new("SoftTrigger", "软触发");
    /// <summary>
    /// None lets callers carry an operation value when nothing should be done.
    /// </summary>
    public static readonly CameraOperation None = new("None", "无操作");
    #endregion
}
