/*
 * Report, tagged AxisStopped from Motion, that the axis with the given code has come to rest. The
 * code is read-only.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

public class AxisStoppedMessage : MessageBase, IMessage
{
    public AxisStoppedMessage(string axisCode) : base(MessageType.AxisStopped, MessageSource.Motion)
    {
        AxisCode = axisCode;
    }

    public string AxisCode { get; }
}
