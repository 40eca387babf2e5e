using Torbelio.Baselib.Enums.Message;

namespace Torbelio.Baselib.Messaging.Core;

/// <summary>
///     系统内部传递的消息接口
///     <remarks>Interface for internal messages passed within the system</remarks>
/// </summary>
public interface IMessage
{
    /// <summary>
    ///     获取唯一标识码
    /// </summary>
    /// <remarks>用于消息追踪和去重</remarks>
    Guid Id { get; internal init; }

    /// <summary>
    ///     消息内容
    /// </summary>
    string Content { get; }

    /// <summary>
    ///     消息类型
    /// </summary>
    /// <remarks>用于消息分类和路由</remarks>
    MessageType MessageType { get; }

    /// <summary>
    /// Origin of the message. It is init-only, so it is fixed once the message is created.
    /// </summary>
    MessageSource Source { get; init; }

    /// <summary>
    ///     获取或设置发送时间戳（UTC时间）
    /// </summary>
    /// <remarks>用于记录消息发送的标准时间，使用DateTime类型</remarks>
    DateTime SentTime { get; set; }

    /// <summary>
    ///     获取或设置发送时间戳（Stopwatch）
    /// </summary>
    /// <remarks>返回用于细粒度的时间测量</remarks>
    long SentTimestamp { get; set; }

    /// <summary>
    ///     获取或设置消息通道标识符
    /// </summary>
    /// <remarks>用于消息路由和过滤</remarks>
    string Channel { get; set; }

    /// <summary>
    ///     获取或设置是否为高优先级消息
    /// </summary>
    /// <remarks>影响消息处理队列的排序</remarks>
    bool IsHighPriority { get; set; }

    /// <summary>
    ///     获取或设置消息的元数据
    /// </summary>
    /// <remarks>用于存储与消息相关的附加信息</remarks>
    Dictionary<string, object> Metadata { get; set; }

    /// <summary>
    ///     Gets the elapsed time in nanoseconds
    ///     since the message timestamp
    /// </summary>
    /// <returns>Elapsed time in nanoseconds</returns>
    double GetElapsedNs();
}
