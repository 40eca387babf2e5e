using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

public class AxisStoppedMessage : MessageBase, IMessage
{
    public AxisStoppedMessage() : base(MessageType.AxisStopped, MessageSource.Motion)
    {
    }

    /// <summary>
    /// Code of the axis that has stopped.
    /// </summary>
    public string AxisCode { get; }
}
