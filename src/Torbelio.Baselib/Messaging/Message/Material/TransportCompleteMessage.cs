/*
 * Defines a payload-free Material-source message of type TransportComplete, carrying only its type
 * and source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Material;

public class TransportCompleteMessage() : MessageBase(MessageType.TransportComplete,MessageSource.Material), IMessage;
