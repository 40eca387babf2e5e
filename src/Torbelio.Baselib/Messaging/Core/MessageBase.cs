using System.Diagnostics;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Messaging.Core;

/// <summary>
/// Root of every bus message. It holds identity, the sequence number, send timing, and routing
/// hints such as Channel and IsHighPriority.
/// </summary>
public abstract class MessageBase
{
    protected MessageBase(MessageType messageType, MessageSource source)
    {
        MessageType = messageType;
        Source = source;
    }

    /// <summary>
    ///     消息唯一标识符
    /// </summary>
    public Guid Id { get; init; } = Guid.NewGuid();

    /// <summary>
    ///     全局自增序列号
    /// </summary>
    public long Sn { get; set; }

    public MessageType MessageType { get; }

    /// <summary>
    ///     消息来源
    /// </summary>
    public MessageSource Source { get; init; }

    #region 发送计时相关

    /// <summary>
    /// The timestamp source must match Stopwatch.Frequency, which the elapsed-time calculation
    /// below divides by.
    /// </summary>
    private static readonly TimeProvider TimeProvider = TimeProvider.System;

    /// <summary>
    ///     高精度发送时间戳（来自 Stopwatch.GetTimestamp()）
    /// </summary>
    public long SentTimestamp { get; set; }

    /// <summary>
    ///     标准 UTC 时间（用于日志记录和时间显示）
    /// </summary>
    public DateTime SentTime { get; set; }

    /// <summary>
    ///     获取发送后经过的时间（纳秒）
    /// </summary>
    public double GetElapsedNs()
    {
        // SentTimestamp must come from the same clock; MessageDispatcher.Send stamps it.
        var currentTimestamp = TimeProvider.GetTimestamp();
        var elapsedTicks = currentTimestamp - SentTimestamp;
        // Ticks are converted to nanoseconds. For example, with a 10,000,000 Hz frequency, 5,000
        // ticks give 500,000 ns.
        return elapsedTicks * 1e9 / Stopwatch.Frequency;
    }

    #endregion

    /// <summary>
    ///     消息分发使用的渠道
    /// </summary>
    public string? Channel { get; set; }

    /// <summary>
    ///     是否高优先级投递
    /// </summary>
    public bool IsHighPriority { get; set; }

    /// <summary>
    ///     扩展元数据
    /// </summary>
    public Dictionary<string, object>? Metadata { get; set; }

    /// <summary>
    ///     消息内容
    /// </summary>
    public virtual string? Content { get; set; } = string.Empty;
}
