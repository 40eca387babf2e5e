/*
 * Pairs each operator command with the system state it leads to, and reports which commands halt
 * normal running.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System;

public class SystemOperation : BaseEnum
{
    public SystemOperation(string code, string desc, SystemState state) : base(code, desc)
    {
        State = state;
    }
    
    public SystemState State { get; }
    /// <summary>
    /// Matches on Code, not on the instance. Pause counts as stopping, while Start, Restart and
    /// Exit do not.
    /// </summary>
    public bool IsStop()
    {
        return Code switch
        {
            "Stop" or "EmergencyStop" or "Pause" => true,
            _ => false
        };
    
    }
    
    public static readonly SystemOperation Start = new("Start", "启动",SystemState.Running);

    public static readonly SystemOperation Pause = new("Pause", "暂停",SystemState.Paused);

    public static readonly SystemOperation Stop = new("Stop", "停止",SystemState.Stopped);

    public static readonly SystemOperation EmergencyStop = new("EmergencyStop", "急停",SystemState.EmergencyStopped); 

    /// <summary>
    /// Restart targets Running, as Start does; Exit returns the system to Idle.
    /// </summary>
    public static readonly SystemOperation Restart = new("Restart", "重启",SystemState.Running);

    public static readonly SystemOperation Exit = new("Exit", "退出",SystemState.Idle);

}
