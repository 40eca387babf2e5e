/*
 * Defines the fixed set of states for the marking station as static read-only instances of a
 * BaseEnum subclass, each built from its own field name as the code and a Chinese label as the
 * description. No transitions are defined here, so the order of the fields carries no rule.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Marking
{
    /// <summary>
    /// The enumeration of marking states.
    /// </summary>
    public class MarkingState(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly MarkingState Idle = new(nameof(Idle), "空闲");
        public static readonly MarkingState WaitDetect = new(nameof(WaitDetect), "检查状态");
        /// <summary>
        /// Per its label, the tray moves from the pre-marking area into the marking area.
        /// WaitToUnloading below starts from the same pre-marking area but goes to the unloading
        /// area instead.
        /// </summary>
        public static readonly MarkingState WaitToMarking = new(nameof(WaitToMarking), "待转移，从预标记区移动到标记区");
        public static readonly MarkingState WaitMarking = new(nameof(WaitMarking), "待标记");
        public static readonly MarkingState WaitReturn = new(nameof(WaitReturn), "待返回");
        public static readonly MarkingState WaitTrayPickup = new(nameof(WaitTrayPickup), "待抓取，托盘抓取");
        public static readonly MarkingState WaitToUnloading = new(nameof(WaitToUnloading), "待转移，从预标记区移动到下料区");
        public static readonly MarkingState WaitPickupRelease = new(nameof(WaitPickupRelease), "待释放，下降并释放夹具");
        public static readonly MarkingState WaitPickupReturn = new(nameof(WaitPickupReturn), "待返回，等待夹具返回");
        /// <summary>
        /// Error is not tied to any one step. MarkingStateTrigger has an Error of the same name.
        /// </summary>
        public static readonly MarkingState Error = new(nameof(Error), "故障");
    }
}
