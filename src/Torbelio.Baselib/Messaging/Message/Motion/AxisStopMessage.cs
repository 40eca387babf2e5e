/*
 * Defines a Motion-source AxisStop message naming the axis to stop; the axis is fixed at
 * construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Motion;

public class AxisStopMessage(AlisAxesType alisAxis) : MessageBase(MessageType.AxisStop,MessageSource.Motion), IMessage
{
    public AlisAxesType AlisAxis { get; } = alisAxis;
}
