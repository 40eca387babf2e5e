/*
 * Adds start-marking and marking-complete triggers to the shared base triggers.
 */
namespace Torbelio.Baselib.Enums.State;

public class MarkingStateTrigger : BaseStateTrigger
{
    public MarkingStateTrigger(string code, string desc) : base(code, desc)
    {
    }

    public static readonly MarkingStateTrigger Mark = new(nameof(Mark), "开始标记");
    public static readonly MarkingStateTrigger MarkComplete = new(nameof(MarkComplete), "标记完成");
}
