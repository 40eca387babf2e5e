/*
 * Defines the Marking-source start message, which snapshots per-workstation tray results into a
 * new concurrent dictionary.
 */
using System.Collections.Concurrent;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Model.Inspect;

// ReSharper disable CheckNamespace


namespace Torbelio.Baselib.Messaging.Message.Marking
{
    public class MarkingStartMessage(ConcurrentDictionary<int, TrayInspectionResult> trayResults)
    : MessageBase(MessageType.MarkingStart, MessageSource.Marking), IMessage
    {
        /// <summary>
        /// Each result is cloned, so later edits to the caller's results do not reach this message.
        /// </summary>
        public ConcurrentDictionary<int, TrayInspectionResult> TrayResults { get; } = new(
            // 按WorkstationId降序排列（从大到小）
            trayResults.OrderByDescending(kv => kv.Key)
                .Select(kv => new KeyValuePair<int, TrayInspectionResult>(kv.Key, kv.Value.Clone()))
        );
    }
}
