/*
 * Lists an axis's motion states as fixed instances and answers whether one state may follow
 * another, using a static table of permitted successors.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class AxisState : BaseEnum
{
    public AxisState(string code, string desc) : base(code, desc)
    {
    }

    public static readonly AxisState Idle = new(nameof(Idle), "空闲");
    public static readonly AxisState Running = new(nameof(Running), "运行");
    public static readonly AxisState Paused = new(nameof(Paused), "暂停");
    public static readonly AxisState Resuming = new(nameof(Resuming), "恢复");
    public static readonly AxisState Completed = new(nameof(Completed), "完成");
    public static readonly AxisState Canceled = new(nameof(Canceled), "取消");

    /// <summary>
    /// Must stay below the state fields because static initializers run in textual order, and
    /// placed earlier the table would meet null keys. For example, Paused cannot go to Running
    /// directly; it goes through Resuming or Idle.
    /// </summary>
    private static readonly Dictionary<AxisState, HashSet<AxisState>> ValidTransitions = new()
    {
        [Idle] = [Running, Paused],
        [Running] = [Running, Paused, Idle, Completed, Canceled], // 允许重启
        [Paused] = [Resuming, Idle, Canceled],
        [Resuming] = [Running, Paused],
        [Completed] = [Idle, Running], // 允许从 Completed 开始新动作
        [Canceled] = [Idle]
    };

    /// <summary>
    /// A state with no entry in the table allows no transition.
    /// </summary>
    public bool CanTransitionTo(AxisState newState) =>
        ValidTransitions.TryGetValue(this, out var allowed) && allowed.Contains(newState);
}
