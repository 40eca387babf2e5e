/*
 * Lists the events that can drive the marking station between MarkingState values, again as static
 * BaseEnum instances whose code is the field name. Most names pair with a state in MarkingState,
 * such as MarkComplete with WaitMarking, but no mapping between them is coded here.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Marking
{
    public class MarkingStateTrigger(string code, string desc):BaseEnum(code, desc)
    {
        /// <summary>
        /// Wait and Start describe commands rather than completed steps. Wait has no same-named
        /// counterpart among the MarkingState values.
        /// </summary>
        public static readonly MarkingStateTrigger Wait = new(nameof(Wait), "等待");
        public static readonly MarkingStateTrigger Start = new(nameof(Start), "启动");
        public static readonly MarkingStateTrigger Detected = new(nameof(Detected), "检测完毕");
        public static readonly MarkingStateTrigger ArriveMarkedArea = new(nameof(ArriveMarkedArea), "已到达标记区");
        public static readonly MarkingStateTrigger MarkComplete = new(nameof(MarkComplete), "标记完成");
        public static readonly MarkingStateTrigger TrayReturned = new(nameof(TrayReturned), "托盘已返回");
        public static readonly MarkingStateTrigger TrayPickup = new(nameof(TrayPickup), "托盘抓取");
        /// <summary>
        /// The code string comes from nameof, so renaming this field changes the code even though
        /// the Chinese description stays the same.
        /// </summary>
        public static readonly MarkingStateTrigger ArriveUnloadingArea = new(nameof(ArriveUnloadingArea), "夹具到达检测区");
        public static readonly MarkingStateTrigger PickupReleased = new(nameof(PickupReleased), "放置托盘");
        public static readonly MarkingStateTrigger PickupReturned = new(nameof(PickupReturned), "夹具返回预标记区");
        /// <summary>
        /// Error is a trigger any step could raise, mirroring MarkingState.Error.
        /// </summary>
        public static readonly MarkingStateTrigger Error = new(nameof(Error), "触发告警");
    }
}
