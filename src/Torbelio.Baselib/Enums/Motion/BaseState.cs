/*
 * Names the states of a motion base as static BaseEnum instances keyed by field name. No
 * transition rules are coded for them, unlike AxisState.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{
    public class BaseState(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly BaseState Idle = new(nameof(Idle), "空闲");
        /// <summary>
        /// The MovingIn and MovingOut labels read as waiting to move and waiting to move out, not
        /// as moves already in progress.
        /// </summary>
        public static readonly BaseState MovingIn = new(nameof(MovingIn), "待移动");
        public static readonly BaseState MovingOut = new(nameof(MovingOut), "待移出");
        public static readonly BaseState WaitClamp = new(nameof(WaitClamp), "待夹取");
        public static readonly BaseState Homing = new(nameof(Homing), "回零中");
        public static readonly BaseState Paused = new(nameof(Paused), "已暂停");
        public static readonly BaseState Stoped = new(nameof(Stoped), "已停止");
        public static readonly BaseState Error = new(nameof(Error), "故障");
        /// <summary>
        /// The code string is the field name, so Stoped keeps its spelling wherever this code is
        /// stored or compared.
        /// </summary>
        public static readonly BaseState StopAxis = new(nameof(StopAxis), "停止移动轴");

    }
}
