/*
 * Request to stop the axis with the given code, sent with the AxisStop type from Motion.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

public class AxisStopMessage : MessageBase, IMessage
{
    public AxisStopMessage(string axisCode) : base(MessageType.AxisStop, MessageSource.Motion)
    {
        AxisCode = axisCode;
    }

    public string AxisCode { get; } 
}
