using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Io;

/// <summary>
/// IO信号类型，标记信号的特殊用途
/// </summary>
public class IoSignalType(string code, string desc, int value) : BaseEnum(code,desc,value)
{
    /// <summary>
    /// 急停信号，触发时应立即停止所有动作
    /// </summary>
    public static readonly IoSignalType EmergencyStop = new IoSignalType("EmergencyStop", "急停信号",3);

    /// <summary>
    /// 减速停止信号
    /// </summary>
    public static readonly IoSignalType DecelerationStop = new IoSignalType("DecelerationStop", "减速停止信号",4);
}
