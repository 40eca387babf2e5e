/*
 * InspectionComplete message from the Inspection source carrying per-workstation results as a
 * read-only dictionary keyed by an int workstation id.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;
// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Inspect;

public class InspectionCompleteMessage : MessageBase, IMessage
{
    public InspectionCompleteMessage() : base(MessageType.InspectionComplete, MessageSource.Inspection)
    {
    }

    /// <summary>
    /// 工位结果字典
    /// </summary>
    public IReadOnlyDictionary<int, TrayInspectionResult> Results { get; set; }
}
