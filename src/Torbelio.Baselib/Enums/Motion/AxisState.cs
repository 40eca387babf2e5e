/*
 * Defines the six states of a motion axis and a fixed table of which state may follow which.
 * CanTransitionTo answers a proposed change by looking up the current instance in that table and
 * checking whether the target is in its allowed set.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{

    /// <summary>
    /// 轴状态枚举类，定义轴的各种状态及状态转换规则。
    /// </summary>
    public class AxisState : BaseEnum
    {
        public static readonly AxisState Idle = new(nameof(Idle), "空闲");
        public static readonly AxisState Running = new(nameof(Running), "运行");
        public static readonly AxisState Paused = new(nameof(Paused), "暂停");
        public static readonly AxisState Resuming = new(nameof(Resuming), "恢复");
        public static readonly AxisState Completed = new(nameof(Completed), "完成");
        public static readonly AxisState Canceled = new(nameof(Canceled), "取消");

        /// <summary>
        /// The static initializers run in text order, so this table must stay below the six fields;
        /// moved above them, its keys would still be null when it is built. Example: Idle to
        /// Running is true, Idle to Completed is false, Running to Running is true, and Canceled
        /// may only go back to Idle.
        /// </summary>
        private static readonly Dictionary<AxisState, HashSet<AxisState>> ValidTransitions = new()
        {
            { Idle, new HashSet<AxisState>{ Running, Paused } },
            { Running, new HashSet<AxisState>{ Running, Paused, Idle, Completed, Canceled } },
            { Paused, new HashSet<AxisState>{ Resuming, Idle, Canceled } },
            { Resuming, new HashSet<AxisState>{ Running, Paused } },
            { Completed, new HashSet<AxisState>{ Idle, Running } },
            { Canceled, new HashSet<AxisState>{ Idle } }
        };

        /// <summary>
        /// The public constructor lets callers create states outside the table, and CanTransitionTo
        /// gives false for a current state that has no key in it.
        /// </summary>
        public AxisState(string code, string desc) : base(code, desc)
        {
        }

        /// <summary>
        /// 检查状态转换是否有效
        /// </summary>
        /// <param name="newState">要转换的新状态</param>
        /// <returns>如果转换有效返回true，否则返回false</returns>
        public bool CanTransitionTo(AxisState newState)
        {
            // A missing key short-circuits to false before the set is checked. A target absent
            // from the set, null included, also gives false.
            return ValidTransitions.TryGetValue(this, out var validStates) 
                && validStates.Contains(newState);
        }

    }
}
