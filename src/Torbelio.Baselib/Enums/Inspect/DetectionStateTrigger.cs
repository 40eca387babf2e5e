/*
 * Defines eleven trigger events for the detection state flow as BaseEnum instances. Each one
 * carries only a code and a description, with no numeric value. They cover waiting, start,
 * detection done, arrival at the marking area, marking done, tray return and pickup, fixture
 * arrival at unloading, tray release, fixture return, and an error trigger. Every code matches its
 * field name, so a lookup by code finds the field with that name.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Inspect;

/// <summary>
/// 检测状态触发事件枚举
/// </summary>
public class DetectionStateTrigger : BaseEnum
{
    /// <summary>
    /// The constructor is public, so code outside this class can create triggers beyond the static
    /// fields.
    /// </summary>
    public DetectionStateTrigger(string code, string desc) : base(code, desc)
    {
    }
    /// <summary>
    /// 就绪或等待
    /// </summary>
    public static readonly DetectionStateTrigger Wait = new DetectionStateTrigger("Wait", "等待");

    /// <summary>
    /// 启动
    /// </summary>
    public static readonly DetectionStateTrigger Start = new DetectionStateTrigger("Start", "启动");
    
    /// <summary>
    /// 检测完毕
    /// </summary>
    public static readonly DetectionStateTrigger Detected = new DetectionStateTrigger("Detected", "检测完毕");

    /// <summary>
    /// 已到达标记区
    /// </summary>
    public static readonly DetectionStateTrigger ArriveMarkedArea = new DetectionStateTrigger("ArriveMarkedArea", "已到达标记区");
    
    /// <summary>
    /// 标记完成
    /// </summary>
    public static readonly DetectionStateTrigger MarkComplete = new DetectionStateTrigger("MarkComplete", "标记完成");
    
    /// <summary>
    /// 已返回托盘
    /// </summary>
    public static readonly DetectionStateTrigger TrayReturned = new DetectionStateTrigger("TrayReturned", "托盘已返回");

    /// <summary>
    /// 托盘抓取
    /// </summary>
    public static readonly DetectionStateTrigger TrayPickup = new DetectionStateTrigger("TrayPickup", "托盘抓取");

    /// <summary>
    /// 夹具到达下料区
    /// </summary>
    public static readonly DetectionStateTrigger ArriveUnloadingArea = new DetectionStateTrigger("ArriveUnloadingArea", "夹具到达检测区");

    /// <summary>
    /// 取放夹具放置托盘
    /// </summary>
    public static readonly DetectionStateTrigger PickupReleased = new DetectionStateTrigger("PickupReleased", "放置托盘");
    
    /// <summary>
    /// 取放夹具已返回预标记区
    /// </summary>
    public static readonly DetectionStateTrigger PickupReturned = new DetectionStateTrigger("PickupReturned", "夹具返回预标记区");

    /// <summary>
    /// 触发告警
    /// </summary>
    public static readonly DetectionStateTrigger Error = new DetectionStateTrigger("Error", "触发告警");
}
