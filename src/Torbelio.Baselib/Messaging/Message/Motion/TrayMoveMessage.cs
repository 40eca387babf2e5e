/*
 * Motion message for a tray move to a workpiece index, held in a public field defaulting to 0,
 * plus an auto-speed flag.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Motion;

public class TrayMoveMessage : MessageBase, IMessage
{
    public TrayMoveMessage() : base(MessageType.TrayMove, MessageSource.Motion)
    {
    }

    public int WorkpieceIndex;
    public bool UseAutoSpeed { get; set; }
}
