/*
 * Sets whether an I/O line acts as an input or an output, using two BaseEnum instances.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class LineMode(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly LineMode Input = new("Input", "输入");
    public static readonly LineMode Output = new("Output", "输出"); 
    #endregion
}
