/*
 * Lists the unloading-area states as BaseState instances: waiting to raise or lower the lift, or
 * waiting to raise a tray into the receiving area.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class UnLoadingState(string code, string desc) : BaseState(code, desc)
{    
    public static readonly UnLoadingState MovingTop = new("MovingTop", "待提升，下料区升降台提升");

    public static readonly UnLoadingState MovingDown = new("MovingDown", "待下降，下料区升降台下降");
    
    public static readonly UnLoadingState UpIngIn = new("UpIngIn", "待上升，托盘上升放入收料区");
}
