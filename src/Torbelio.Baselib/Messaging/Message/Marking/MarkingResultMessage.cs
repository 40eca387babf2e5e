/*
 * Marking-result message whose Content is the Desc of Result.Status, so Result must be set before
 * Content is read.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Marking
{
    public class MarkingResultMessage : MessageBase, IMessage
{
        public MarkingResultMessage() : base(MessageType.MarkingResult, MessageSource.Marking)
        {
        }

    public InspectionResult Result { get; set; }
    
    public override string? Content => Result.Status.Desc;
}
}
