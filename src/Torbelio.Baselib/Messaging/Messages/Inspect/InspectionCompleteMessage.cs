/*
 * Inspection-complete message carrying every workstation's analysis result in a read-only
 * dictionary keyed by workstation id, assigned after construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Inspect;

public class InspectionCompleteMessage : MessageBase, IMessage
{
    public InspectionCompleteMessage() : base(MessageType.InspectionComplete, MessageSource.Inspection)
    {
    }

    /// <summary>
    /// 当前检测计算的所有工位检测分析结果
    /// <br />«实例化后传入»
    /// </summary>
    public IReadOnlyDictionary<int, TrayInspectionResult> Results { get; set; }
}
