using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Marking;

/// <summary>
/// Defines a payload-free Marking-source message of type MarkingComplete.
/// </summary>
public class MarkingCompleteMessage()
    : MessageBase(MessageType.MarkingComplete, MessageSource.Marking), IMessage;
