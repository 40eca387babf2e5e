/*
 * UI-bound inspection-result message carrying one InspectionResult record under
 * MessageType.InspectionResultUi from the Inspection source.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

public class InspectionResultUiMessage : MessageBase, IMessage
{
    public InspectionResultUiMessage() : base(MessageType.InspectionResultUi, MessageSource.Inspection)
    {
    }

    public InspectionResult InspectionResult { get; set; }
}
