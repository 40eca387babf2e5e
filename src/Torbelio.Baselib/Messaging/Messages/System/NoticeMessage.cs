/*
 * Text notice with a severity. The static shortcuts each call the constructor with one notice
 * type.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 通知消息
/// </summary>
public class NoticeMessage : MessageBase, IMessage
{
    public NoticeMessage(string content, NoticeType type)
        : base(MessageType.Notice, MessageSource.Core)
    {
        // A null argument is stored as an empty string.
        Content = content ?? string.Empty;
        NoticeType = type;
    }

    /// <summary>
    /// Defaults to 0 unless set; none of the factory methods assign it.
    /// </summary>
    public long ErrorCode { get; set; }
    
    public NoticeType NoticeType { get; set; }
    
    public static NoticeMessage Info(string content) => new(content, NoticeType.Info);
    
    public static NoticeMessage Success(string content) => new(content, NoticeType.Success);

    public static NoticeMessage Warning(string content) => new(content, NoticeType.Warning);

    public static NoticeMessage Error(string content) => new(content, NoticeType.Error);

    public static NoticeMessage Debug(string content) => new(content, NoticeType.Debug);
}
