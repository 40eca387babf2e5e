/*
 * Gives loading its own trigger type, which adds no triggers beyond the base set.
 */
namespace Torbelio.Baselib.Enums.State;

public class LoadingStateTrigger : BaseStateTrigger
{
    public LoadingStateTrigger(string code, string desc) : base(code, desc)
    {
    }
}
