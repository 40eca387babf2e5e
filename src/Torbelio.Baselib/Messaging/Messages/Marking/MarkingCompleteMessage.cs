/*
 * Message with no payload that reports marking has finished. It is tagged with the MarkingComplete
 * type and the Marking source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Marking;

public class MarkingCompleteMessage : MessageBase, IMessage
{
    public MarkingCompleteMessage() : base(MessageType.MarkingComplete, MessageSource.Marking)
    {
    }
}
