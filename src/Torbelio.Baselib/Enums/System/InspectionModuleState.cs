/*
 * Lists the run states of the inspection module as a whole, as opposed to the per-step
 * InspectionFlowState: startup, idle, waiting for a tray, preparing and running detection, and the
 * paused, fault and stopped conditions.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System;

/// <summary>
/// Codes come from nameof, so renaming a field also changes its code string.
/// </summary>
public class InspectionModuleState : BaseEnum
{
    public InspectionModuleState(string code, string desc) : base(code, desc)
    {
    }
    
    public static readonly InspectionModuleState UnInitialized = new( nameof(UnInitialized), "未初始化状态");    // 未初始化
    public static readonly InspectionModuleState Initializing = new( nameof(Initializing), "初始化状态");       // 初始化中
    public static readonly InspectionModuleState Idle = new( nameof(Idle), "空闲状态");                          // 空闲状态
    public static readonly InspectionModuleState WaitingForTray = new( nameof(WaitingForTray), "等待托盘状态"); // 等待托盘到位
    public static readonly InspectionModuleState PreparingDetection = new( nameof(PreparingDetection), "准备检测状态");             // 准备开始检测
    public static readonly InspectionModuleState Detecting = new( nameof(Detecting), "检测状态");                 // 正在检测
    public static readonly InspectionModuleState Paused = new( nameof(Paused), "暂停状态");                      // 临时暂停
    public static readonly InspectionModuleState Fault = new( nameof(Fault), "故障状态");                        // 模块错误停机
    public static readonly InspectionModuleState Stopped = new( nameof(Stopped), "停止状态");                    // 主动停止
}
