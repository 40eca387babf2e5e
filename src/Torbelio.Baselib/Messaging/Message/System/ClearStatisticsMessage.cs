/*
 * Defines a Core-source ClearStatistics message that targets one workstation id. The id can be set
 * only in the constructor or in an object initializer.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.System;

/// <summary>
/// 清除统计消息
/// </summary>
public class ClearStatisticsMessage : MessageBase,IMessage
{
    public ClearStatisticsMessage(int workstationId) : base(Enums.Message.MessageType.ClearStatistics, Enums.Message.MessageSource.Core)
    {
        WorkstationId = workstationId;
    }
    
    public int WorkstationId { get; init; }
}
