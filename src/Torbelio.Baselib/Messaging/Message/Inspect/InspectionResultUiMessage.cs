/*
 * InspectionResultUi message carrying only an InspectionResult record, with none of the image
 * fields of InspectionResultMessage.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Inspect;

public class  InspectionResultUiMessage : MessageBase,IMessage
{
    public InspectionResultUiMessage() : base(MessageType.InspectionResultUi, MessageSource.Inspection)
    {
    }

    public InspectionResult InspectionResult { get; set; }
}
