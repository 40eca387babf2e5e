/*
 * Defines fixture triggers for a state machine as BaseStateTrigger instances. Pickup and Release
 * command the fixture to act, while PickupComplete and ReleaseComplete report that the action has
 * finished.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.State;

public class MoveingStateTrigger(string code, string desc) : BaseStateTrigger(code, desc)
{
    /// <summary> 夹具抓取完成触发器 </summary>
    public static readonly MoveingStateTrigger PickupComplete = new("PickupComplete", "夹具抓取");
    
    /// <summary> 夹具抓取触发器(通知夹具进行抓取) </summary>
    public static readonly MoveingStateTrigger Pickup = new("Pickup", "夹具抓取");
    
    /// <summary> 夹具释放触发器(通知夹具进行释放) </summary>
    public static readonly MoveingStateTrigger Release = new("Release", "夹具释放");
    
    /// <summary> 夹具释放完成触发器 </summary>
    public static readonly MoveingStateTrigger ReleaseComplete = new("ReleaseComplete", "夹具释放");
    
}
