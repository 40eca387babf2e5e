using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

/// <summary>
/// Relative move of one axis. A negative Distance moves in the reverse direction.
/// </summary>
public class AxisMoveMessage : MessageBase, IMessage
{
    public AxisMoveMessage() : base(MessageType.AxisMove, MessageSource.Motion)
    {
    }

    /// <summary>
    /// 轴编码（如"X"代表X轴，"Y"代表Y轴）
    /// </summary>
    public string AxisCode { get; set; }

    /// <summary>
    /// 相对距离（正表示正方向，负表示反方向）
    /// </summary>
    public double Distance { get; set; }
    
    /// <summary>
    /// 请求 Loop 是否参与测试
    /// </summary>
    public bool IsAutoRun { get; set; }
}
