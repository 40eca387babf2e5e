/*
 * Adds a single marking state to the shared base states.
 */
namespace Torbelio.Baselib.Enums.State;

public class MarkingState : BaseState
{
    public MarkingState(string code, string desc) : base(code, desc)
    {
    }

    public static readonly MarkingState Marking = new(nameof(Marking), "标记");
}
