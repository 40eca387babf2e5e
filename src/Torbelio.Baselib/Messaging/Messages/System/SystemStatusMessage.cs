/*
 * Snapshot of four subsystem states (application, camera, motion and marking) published from Core
 * in one message. The constructor requires all four, and each stays writable afterwards.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 系统状态消息
/// <br />«注» 需要关注前端指令，请求进程状态是否开放指令
/// </summary>
public class SystemStatusMessage : MessageBase, IMessage
{
    /// <summary>
    /// The argument order matches the property order. Swapping two arguments of the same type still
    /// compiles but mislabels the states.
    /// </summary>
    public SystemStatusMessage(SystemState appStatus, SystemState cameraStatus, SystemState motionStatus,
        SystemState markingStatus)
        : base(MessageType.SystemStatus, MessageSource.Core)
    {
        AppStatus = appStatus;
        CameraStatus = cameraStatus;
        MotionStatus = motionStatus;
        MarkingStatus = markingStatus;
    }

    /// <summary>
    /// 程序状态
    /// </summary>
    public SystemState AppStatus { get; set; }

    /// <summary>
    /// 相机状态
    /// </summary>
    public SystemState CameraStatus { get; set; }

    /// <summary>
    /// 运控状态
    /// </summary>
    public SystemState MotionStatus { get; set; }

    /// <summary>
    /// 标刻状态
    /// </summary>
    public SystemState MarkingStatus { get; set; }
}
