/*
 * Wraps a single system command under the SystemOperation type from Core. ClearAlarmMessage shares
 * this type tag, so handlers must check the class.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 系统请求消息
/// <br />«注» 需要关注前端指令，请求进程状态是否开放指令
/// </summary>
public class SystemOperationMessage : MessageBase, IMessage
{
    public SystemOperationMessage(SystemOperation operation) : base(MessageType.SystemOperation, MessageSource.Core)
    {
        Operation = operation;
    }

    /// <summary>
    /// 系统指令
    /// </summary>
    public SystemOperation Operation { get; set; }
}
