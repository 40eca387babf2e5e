/*
 * Inspection-start message listing in-place workstation ids in a public field that stays null
 * until a list is assigned.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

/// <summary>
///     检测任务开始消息
///     <remarks>表示检测任务开始</remarks>
/// </summary>
public class InspectionStartMessage : MessageBase, IMessage
{
    public InspectionStartMessage() : base(MessageType.InspectionStart, MessageSource.Inspection)
    {
    }

    public List<int> InplaceWorkstationIds;
}
