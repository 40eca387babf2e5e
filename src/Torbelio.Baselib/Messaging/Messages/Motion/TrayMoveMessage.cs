using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Motion;

/// <summary>
/// Moves the tray to a workpiece index. Index 1 is the ready position used when the loop starts.
/// </summary>
public class TrayMoveMessage : MessageBase, IMessage
{
    public TrayMoveMessage() : base(MessageType.TrayMove, MessageSource.Motion)
    {
    }

    /// <summary>
    /// 托盘序号 1 表示启动 loop, 启动时产品在托盘内的准备位
    /// </summary>
    public int WorkpieceIndex = 1;    

    /// <summary>
    /// 是否使用自动运动速度
    /// </summary>
    public bool UseAutoSpeed { get; set; }
}
