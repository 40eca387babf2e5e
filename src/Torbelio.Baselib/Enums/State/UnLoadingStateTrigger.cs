/*
 * Provides BaseStateTrigger instances for raising the receiving-area tray and for reporting that
 * the raise has finished.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class UnLoadingStateTrigger(string code, string desc) : BaseStateTrigger(code, desc)
{
    public static readonly UnLoadingStateTrigger Up = new("Up", "收料区托盘上升");
    
    public static readonly UnLoadingStateTrigger UpComplete = new("UpComplete", "收料区托盘上升完成");
}
