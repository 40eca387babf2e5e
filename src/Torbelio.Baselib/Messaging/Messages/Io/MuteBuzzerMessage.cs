using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Io;

/// <summary>
/// 请求喇叭静音消息
/// </summary>
public class MuteBuzzerMessage(bool isMuteBuzzer = true, bool isTurnOffColorLight = true) : MessageBase(messageType: MessageType.MuteBuzzer, source: MessageSource.Io), IMessage
{
    /// <summary>
    /// 是否静音
    /// </summary>
    public bool IsMuteBuzzer { get; set; } = isMuteBuzzer;

    /// <summary>
    /// 是否关闭报警灯
    /// </summary>
    public bool IsTurnOffColorLight { get; set; } = isTurnOffColorLight;
}
