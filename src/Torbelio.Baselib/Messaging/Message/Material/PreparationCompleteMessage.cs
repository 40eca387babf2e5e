using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

// ReSharper disable once CheckNamespace
namespace Torbelio.Baselib.Messaging.Message.Material;

/// <summary>
/// Signal only, with no payload; it also does not declare IMessage.
/// </summary>
public class PreparationCompleteMessage() : MessageBase(MessageType.PreparationComplete, MessageSource.Material);
