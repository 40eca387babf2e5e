/*
 * Adds lift-table raise and lower states for loading to the shared base states.
 */
namespace Torbelio.Baselib.Enums.State;

public class LoadingState : BaseState
{
    public LoadingState(string code, string desc) : base(code, desc)
    {
    }

    public static readonly LoadingState MoveTop = new(nameof(MoveTop), "升降台提升");
    public static readonly LoadingState MoveDown = new(nameof(MoveDown), "升降台下降");
}
