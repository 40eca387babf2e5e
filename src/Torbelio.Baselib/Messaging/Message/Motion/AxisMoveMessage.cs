/*
 * Motion message asking to move one AlisAxesType axis by Distance, with UseAutoSpeed choosing the
 * automatic speed.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Motion;

public class AxisMoveMessage : MessageBase, IMessage
{
    public AxisMoveMessage() : base(MessageType.AxisMove, MessageSource.Motion)
    {
    }


    public AlisAxesType AlisAxis { get;  set; }

    public double Distance { get;  set; }

    public bool UseAutoSpeed { get;  set; }
}
