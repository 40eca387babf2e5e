/*
 * Adds two states to the shared base states: waiting to grab, and waiting to release, which means
 * lowering and opening the fixture.
 */
namespace Torbelio.Baselib.Enums.State;

public class MoveingState : BaseState
{
    public MoveingState(string code, string desc) : base(code, desc)
    {
    }

    public static readonly MoveingState ClampIng = new(nameof(ClampIng), "待抓取");
    public static readonly MoveingState ReleaseIng = new(nameof(ReleaseIng), "待释放，下降并释放夹具");
}
