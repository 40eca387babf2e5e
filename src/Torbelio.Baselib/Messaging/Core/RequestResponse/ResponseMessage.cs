/*
 * Base for replies. RequestId must be set at construction, and RequestDispatcher then overwrites
 * it with the id of the request being answered.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Messaging.Core.RequestResponse;

public abstract class ResponseMessage : MessageBase
{
    protected ResponseMessage(MessageType messageType, MessageSource source) : base(messageType, source)
    {
    }

    public required string RequestId { get; set; }
}
