using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

public class AxisStoppedMessage : MessageBase, IMessage
{
    /// <summary>
    /// Code of the axis that has stopped.
    /// </summary>
    public string AxisCode { get; }
}
