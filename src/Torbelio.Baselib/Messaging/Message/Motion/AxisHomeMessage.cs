/*
 * Defines a Motion-source AxisHome message that names one axis and says whether homing should use
 * automatic speed; both values are fixed at construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Motion;

public class AxisHomeMessage(AlisAxesType alisAxis, bool useAutoSpeed) : MessageBase(MessageType.AxisHome,MessageSource.Motion), IMessage
{
    public AlisAxesType AlisAxis { get; } = alisAxis;
    public bool UseAutoSpeed { get; } = useAutoSpeed;
}
