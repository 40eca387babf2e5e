/*
 * Gives the two logic levels a line can read, high and low, as BaseEnum instances.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class LineStatus(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    public static readonly LineStatus High = new("High", "高电平");
    public static readonly LineStatus Low = new("Low", "低电平"); 
    #endregion
}
