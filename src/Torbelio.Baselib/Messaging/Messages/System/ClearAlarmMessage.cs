/*
 * Alarm-clear request with switches for the beep and the colour light. It uses the SystemOperation
 * type like SystemOperationMessage, so only its class tells the two apart.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 清除报警请求
/// </summary>
public class ClearAlarmMessage(bool turnOffBeep, bool turnOffColorLight) : MessageBase(messageType: MessageType.SystemOperation, source: MessageSource.Core), IMessage
{
    public bool TurnOffBeep { get; set; } = turnOffBeep;
    
    public bool TurnOffColorLight { get; set; } = turnOffColorLight;
}
