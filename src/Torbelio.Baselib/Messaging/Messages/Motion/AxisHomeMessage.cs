/*
 * Request to home one axis, named by its code, at either fast or normal speed. Both values are
 * read-only after construction.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

public class AxisHomeMessage : MessageBase, IMessage
{
    public AxisHomeMessage(string axisCode, bool isFastVelocity) : base(MessageType.AxisHome, MessageSource.Motion)
    {
        AxisCode = axisCode;
        IsFastVelocity = isFastVelocity;
    }

    public string AxisCode { get; } // 轴编码

    public bool IsFastVelocity { get; } // 是否使用快速运动
}
