/*
 * Defines a payload-free Material-source message of type UnloadingComplete, carrying only its type
 * and source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Material;

public class UnloadingCompleteMessage() : MessageBase(MessageType.UnloadingComplete,MessageSource.Material), IMessage;
