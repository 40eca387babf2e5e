/*
 * Lists the overall system states, each with an Avalonia brush used to show it.
 */
using Avalonia.Media;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System;

public class SystemState:BaseEnum
{
    public SystemState(string code, string desc, IBrush brush) : base(code, desc)
    {
        Brush = brush;
    }
    public IBrush Brush {get;}
    
    public static readonly SystemState Initializing = new("Initializing","初始化中",Brushes.SkyBlue);
    public static readonly SystemState Idle = new("Idle","空闲",Brushes.Gray);
    public static readonly SystemState Running = new("Running","运行中",Brushes.Green);
    public static readonly SystemState Paused = new("Paused","已暂停",Brushes.Yellow);
    public static readonly SystemState Stopped = new("Stopped","已停止",Brushes.Blue);
    /// <summary>
    /// Shares red with Error, so colour alone does not separate an emergency stop from a fault.
    /// </summary>
    public static readonly SystemState EmergencyStopped = new("EmergencyStopped", "紧急停止",Brushes.Red);
    public static readonly SystemState Error = new("Error","故障",Brushes.Red);


    /// <summary>
    /// StartingUp and Stopping both use LightGreen, so these transitional states are told apart
    /// only by code and description.
    /// </summary>
    public static readonly SystemState StartingUp = new("StartingUp", "启动中",Brushes.LightGreen);

    public static readonly SystemState Stopping = new("Stopping", "停止中",Brushes.LightGreen);

}
