/*
 * Defines a Core-source SystemOperation message carrying one operation; ClearAlarmMessage uses the
 * same message type, so handlers keyed on the type see both.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.System
{
    public class SystemOperationMessage : MessageBase, IMessage
{
    public SystemOperationMessage(SystemOperation operation) : base(MessageType.SystemOperation,
        MessageSource.Core)
    {
        Operation = operation;
    }
    
    public SystemOperation Operation { get; set; }
    
}
}
