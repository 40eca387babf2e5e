/*
 * Defines a Marking-source message listing workstation ids; the caller's list is stored by
 * reference, so later changes to it show through.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Marking;

public class MarkingPrepareMessage(List<int> inplaceWorkstationIds)
    : MessageBase(MessageType.MarkingPrepare, MessageSource.Marking), IMessage
{
    public List<int> InplaceWorkstationIds { get; } = inplaceWorkstationIds;
}
