/*
 * Request to clear the statistics of one workstation id, which cannot change after construction or
 * object initialisation.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 清除统计数据
/// </summary>
public class ClearStatisticsMessage(int workstationId) : MessageBase(messageType: MessageType.ClearStatistics, source: MessageSource.Core), IMessage
{
    public int WorkstationId { get; init; } = workstationId;
}
