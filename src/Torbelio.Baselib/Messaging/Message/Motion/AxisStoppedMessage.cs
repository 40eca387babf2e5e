/*
 * Defines a Motion-source AxisStopped message that names one axis, fixed at construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Motion;

public class AxisStoppedMessage(AlisAxesType alisAxis) : MessageBase(MessageType.AxisStopped,MessageSource.Motion), IMessage
{
    public AlisAxesType AlisAxis { get; } = alisAxis;
    
    
}
