/*
 * Starts marking with the per-tray inspection results, keyed by an int and handed over as one
 * concurrent dictionary.
 */
using System.Collections.Concurrent;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

namespace Torbelio.Baselib.Messaging.Messages.Marking;

public class MarkingStartMessage : MessageBase, IMessage
{
    public MarkingStartMessage(ConcurrentDictionary<int, TrayInspectionResult> trayResults) : base(MessageType.MarkingStart, MessageSource.Marking)
    {
        // The same dictionary object is kept, so any copy has to be made by the caller before
        // construction.
        TrayResults = trayResults;
    }

    /// <summary>
    /// 当前托盘检测结果对象 - 不克隆会导致覆盖问题
    /// <br />«实例化后传入»
    /// </summary>
    public ConcurrentDictionary<int, TrayInspectionResult> TrayResults { get; }
}
