/*
 * Marking-preparation message that carries the ids of the workstations in place, set once in the
 * constructor.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Marking;

public class MarkingPrepareMessage : MessageBase, IMessage
{
    public MarkingPrepareMessage(List<int> inplaceWorkstationIds) : base(MessageType.MarkingPrepare, MessageSource.Marking)
    {
        // The caller's list reference is kept, so later edits to that list show through this
        // message.
        InplaceWorkstationIds = inplaceWorkstationIds;
    }

    /// <summary>
    /// 有效的工位ID
    /// <br />«实例化后传入»
    /// </summary>
    public List<int> InplaceWorkstationIds { get; }
}
