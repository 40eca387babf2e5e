/*
 * Defines an Io-source MuteBuzzer message with two flags: one for muting the buzzer and one for
 * turning off the color light.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Sensor;

public class MuteBuzzerMessage : MessageBase, IMessage
{
    /// <summary>
    /// Both flags default to true, so new MuteBuzzerMessage() requests both actions.
    /// </summary>
    public MuteBuzzerMessage(bool isMuteBuzzer = true, bool isTurnOffColorLight = true) : base(Enums.Message.MessageType.MuteBuzzer,Enums.Message.MessageSource.Io)
    {
        IsMuteBuzzer = isMuteBuzzer;
        IsTurnOffColorLight = isTurnOffColorLight;
    }
    
    /// <summary>
    /// 消音
    /// </summary>
    public bool IsMuteBuzzer { get; set; }
    
    /// <summary>
    ///  关灯
    /// </summary>
    public bool IsTurnOffColorLight { get; set; }
}
