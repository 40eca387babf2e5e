/*
 * Inspection-start message whose public field InplaceWorkstationIds is null until a list is
 * assigned.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
namespace Torbelio.Baselib.Messaging.Message.Inspect;

public class InspectionStartMessage : MessageBase
{
    public InspectionStartMessage() : base(MessageType.InspectionStart, MessageSource.Inspection)
    {
    }

    public List<int>? InplaceWorkstationIds;
}
