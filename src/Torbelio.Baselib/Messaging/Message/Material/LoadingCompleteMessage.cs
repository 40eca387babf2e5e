using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Material;

/// <summary>
/// Defines a payload-free Material-source LoadingComplete message; unlike its siblings, it does not
/// declare IMessage.
/// </summary>
public class LoadingCompleteMessage() : MessageBase(MessageType.LoadingComplete,MessageSource.Material);
