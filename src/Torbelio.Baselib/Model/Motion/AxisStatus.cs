using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.System;

namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 轴状态信息类
/// </summary>
public class AxisStatus
{
    /// <summary>
    /// 轴移动模式
    /// </summary>
    public AxisMoveMode MoveMode { get; set; } = AxisMoveMode.Auto;

    /// <summary>
    /// 轴类型
    /// </summary>
    public MotorType Type { get; set; } = MotorType.Servo;

    /// <summary>
    /// 目标位置 (mm)
    /// </summary>
    public double TargetPosition { get; set; }

    /// <summary>
    /// 当前位置 (mm)
    /// </summary>
    public double ActualPosition { get; set; }

    /// <summary>
    /// 当前速度 (mm/s)
    /// </summary>
    public double RunVelocity { get; set; }

    /// <summary>
    /// 是否正在运动
    /// </summary>
    public bool IsMoving { get; set; }

    /// <summary>
    /// 当前状态
    /// </summary>
    public AxisStateMachine StateMachine { get; set; }

    /// <summary>
    /// 错误代码
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// 停止原因
    /// </summary>
    public int StopReason { get; set; }
}
