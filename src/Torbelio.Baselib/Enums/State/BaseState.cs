/*
 * Declares the common work-cycle states reused by the inspection, loading, marking and moving
 * state types, which derive from it and add their own values.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class BaseState:BaseEnum
{
    /// <summary>
    /// Public, so derived state types can call it with their own codes.
    /// </summary>
    public BaseState(string code, string desc) : base(code, desc)
    {
    }
    
    public static readonly BaseState Idle = new(nameof(Idle), "空闲");
    public static readonly BaseState MovingIn = new(nameof(MovingIn), "待移动");
    public static readonly BaseState MovingOut = new(nameof(MovingOut), "待移出");
    public static readonly BaseState WaitClamp = new(nameof(WaitClamp), "待夹取");
    public static readonly BaseState Homing = new(nameof(Homing), "回零中");
    public static readonly BaseState Paused = new(nameof(Paused), "已暂停");
    public static readonly BaseState Stoped = new(nameof(Stoped), "已停止");
    public static readonly BaseState Error = new(nameof(Error), "故障");
    public static readonly BaseState StopAxis = new(nameof(StopAxis), "停止移动轴");

}
