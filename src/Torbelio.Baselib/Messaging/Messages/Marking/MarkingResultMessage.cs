/*
 * Marking-result message whose Content is the Desc of Result.Status, so Result must be set first.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Marking;

public class MarkingResultMessage : MessageBase, IMessage
{
    public MarkingResultMessage() : base(MessageType.MarkingResult, MessageSource.Marking)
    {
    }

    public InspectionResult Result { get; set; }

    public override string? Content => Result.Status.Desc;
}
