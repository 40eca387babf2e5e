using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.System;

/// <summary>
/// 通知消息
/// </summary>
public class NoticeMessage : MessageBase, IMessage
{
    /// <summary>
    /// Null content is replaced with an empty string, so Content is never null from this
    /// constructor.
    /// </summary>
    public NoticeMessage(string content, NoticeType type) : base(Enums.Message.MessageType.Notice, Enums.Message.MessageSource.Core)
    {
        Content = content ?? string.Empty;
        NoticeType = type;
    }
        
        
    /// <summary>
    /// 错误码
    /// </summary>
    public long ErrorCode { get; set; }
        
    /// <summary>
    /// Gets or sets the <see cref="NoticeType" /> indicating the utility of this instance (such as info, warning, error, debug).
    /// </summary>
    public NoticeType NoticeType { get; set; }
        

    /// <summary>
    /// Creates a new instance of the <see cref="NoticeMessage" /> class, with the "Info" <see cref="NoticeType" />.
    /// </summary>
    /// <param name="content">The content of the message to add.</param>
    /// <returns>Returns the new <see cref="NoticeMessage" /> instance created based on the params.</returns>
    public static NoticeMessage Info(string content) => new(content, NoticeType.Info);

    /// <summary>
    /// Creates a new instance of the <see cref="NoticeMessage" /> class, with the "Success" <see cref="NoticeType" />.
    /// </summary>
    /// <param name="content">The content of the message to add.</param>
    /// <returns>Returns the new <see cref="NoticeMessage" /> instance created based on the params.</returns>
    public static NoticeMessage Success(string content) => new(content, NoticeType.Success);

    /// <summary>
    /// Creates a new instance of the <see cref="NoticeMessage" /> class, with the "Warning" <see cref="NoticeType" />.
    /// </summary>
    /// <param name="content">The content of the message to add.</param>
    /// <returns>Returns the new <see cref="NoticeMessage" /> instance created based on the params.</returns>
    public static NoticeMessage Warning(string content) => new(content, NoticeType.Warning);

    /// <summary>
    /// Creates a new instance of the <see cref="NoticeMessage" /> class, with the "Error" <see cref="NoticeType" />.
    /// </summary>
    /// <param name="content">The content of the message to add.</param>
    /// <returns>Returns the new <see cref="NoticeMessage" /> instance created based on the params.</returns>
    public static NoticeMessage Error(string content) => new(content, NoticeType.Error);

    /// <summary>
    /// Creates a new instance of the <see cref="NoticeMessage" /> class, with the "Debug" <see cref="NoticeType" />.
    /// </summary>
    /// <param name="content">The content of the message to add.</param>
    /// <returns>Returns the new <see cref="NoticeMessage" /> instance created based on the params.</returns>
    public static NoticeMessage Debug(string content) => new(content, NoticeType.Debug);


}
