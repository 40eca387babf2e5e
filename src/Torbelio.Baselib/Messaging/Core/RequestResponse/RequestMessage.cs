/*
 * Base for request messages answered by a ResponseMessage type. Each instance gets a fresh Guid
 * string as its RequestId, and Send matches replies against it.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Messaging.Core.RequestResponse;

public abstract class RequestMessage<TResponse> : MessageBase
    where TResponse : ResponseMessage
{
    public string RequestId { get; set; } = Guid.NewGuid().ToString();

    protected RequestMessage(MessageType messageType, MessageSource source) : base(messageType, source)
    {
    }
}
