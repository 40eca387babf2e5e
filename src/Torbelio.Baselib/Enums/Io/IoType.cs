using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Io;

/// <summary>
/// IO端口类型，区分输入端口和输出端口
/// </summary>
public class IoType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 数字输入端口，用于读取外部信号状态
    /// </summary>
    public static readonly IoType DigitalInput = new IoType("DigitalInput", "数字输入");

    /// <summary>
    /// 数字输出端口，用于驱动外部设备
    /// </summary>
    public static readonly IoType DigitalOutput = new IoType("DigitalOutput", "数字输出");
}
