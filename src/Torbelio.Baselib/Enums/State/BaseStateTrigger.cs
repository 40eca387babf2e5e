/*
 * Declares the events that drive the state types built on BaseState, pairing most actions with a
 * matching completion event such as Move and MoveComplete or Top and TopComplete. Derived trigger
 * types for inspection, loading and marking inherit all of these and may add their own.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class BaseStateTrigger:BaseEnum
{
    /// <summary>
    /// Public, so derived trigger types can extend the set.
    /// </summary>
    public BaseStateTrigger(string code, string desc) : base(code, desc)
    {
    }

    public static readonly BaseStateTrigger Run = new(nameof(Run), "启动");
    public static readonly BaseStateTrigger Stop = new(nameof(Stop), "停止");
    public static readonly BaseStateTrigger Pause = new(nameof(Pause), "暂停");
    public static readonly BaseStateTrigger Reset = new(nameof(Reset), "复位");
    public static readonly BaseStateTrigger Idea = new(nameof(Idea), "空闲");
    public static readonly BaseStateTrigger Move = new(nameof(Move), "开始移动");
    public static readonly BaseStateTrigger MoveComplete = new(nameof(MoveComplete), "移动完成");
    public static readonly BaseStateTrigger Return = new(nameof(Return), "开始返回");
    public static readonly BaseStateTrigger ReturnComplete = new(nameof(ReturnComplete), "回料完成");
    /// <summary>
    /// Clamp carries the same description as BaseState.WaitClamp, meaning waiting to clamp.
    /// </summary>
    public static readonly BaseStateTrigger Clamp = new(nameof(Clamp), "待夹取");
    public static readonly BaseStateTrigger ClampComplete = new(nameof(ClampComplete), "夹取完成");
    public static readonly BaseStateTrigger ResetComplete = new(nameof(ResetComplete), "复位完成");
    public static readonly BaseStateTrigger Top = new(nameof(Top), "上升");
    public static readonly BaseStateTrigger TopComplete = new(nameof(TopComplete), "上升完成");

    public static readonly BaseStateTrigger Down = new(nameof(Down), "下降");
    public static readonly BaseStateTrigger DownComplete = new(nameof(DownComplete), "下降完成");
    public static readonly BaseStateTrigger Wait = new(nameof(Wait), "等待");
    /// <summary>
    /// Error and StopAxis share their names with BaseState values, but they are separate instances
    /// of a different type.
    /// </summary>
    public static readonly BaseStateTrigger Error = new(nameof(Error), "触发告警");
    public static readonly BaseStateTrigger StopAxis = new(nameof(StopAxis), "触发停止轴");

}
