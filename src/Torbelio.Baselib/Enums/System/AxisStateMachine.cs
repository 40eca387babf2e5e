/*
 * Declares eight drive states, running from not ready to switch on, through operation enabled and
 * quick stop, to fault.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System;

public class AxisStateMachine : BaseEnum
{
    /// <summary>
    /// Unlike most enums here, it passes an integer to BaseEnum, numbering the states 0 to 7 in
    /// declaration order.
    /// </summary>
    public AxisStateMachine(string code, string desc, int value) : base(code, desc, value)
    {
    }

    public static readonly AxisStateMachine NotReadySwitchOn = new(nameof(NotReadySwitchOn), "未启动状态",0);
    public static readonly AxisStateMachine SwitchOnDisable = new(nameof(SwitchOnDisable), "启动禁止状态",1);
    public static readonly AxisStateMachine ReadyToSwitchOn = new(nameof(ReadyToSwitchOn), "准备启动状态",2);    
    public static readonly AxisStateMachine SwitchOn = new(nameof(SwitchOn), "启动状态",3);
    public static readonly AxisStateMachine OpEnable = new(nameof(OpEnable), "操作使能状态",4);
    /// <summary>
    /// Quick stop (5) sits between the enabled state (4) and the two fault states (6 and 7).
    /// </summary>
    public static readonly AxisStateMachine QuickStop = new(nameof(QuickStop), "快速停止状态",5);  
    public static readonly AxisStateMachine FaultActive = new(nameof(FaultActive), "错误触发状态",6);
    public static readonly AxisStateMachine Fault = new(nameof(Fault), "错误状态",7);

}
