/*
 * Lists the subsystems a message can come from, as BaseEnum instances with a code and a Chinese
 * description. There is no Valid subset, so every field stands on its own.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Message;

public class MessageSource : BaseEnum
{
    public MessageSource(string code, string desc) : base(code, desc)
    {
    }

    public static readonly MessageSource Unknown = new("Unknown", "未知");
    public static readonly MessageSource Ui = new("Ui", "用户界面");
    public static readonly MessageSource Motion = new("Motion", "运动系统");
    public static readonly MessageSource Optical = new("Optical", "光学系统");
    public static readonly MessageSource Inspection = new("Inspection", "检测系统");
    public static readonly MessageSource Marking = new("Marking", "喷墨系统");
    public static readonly MessageSource Material = new("Material", "物料系统");
    public static readonly MessageSource Io = new("Io", "IO 模块");
    /// <summary>
    /// The code string is SystemCore, not the field name Core, so any text matching must use
    /// SystemCore.
    /// </summary>
    public static readonly MessageSource Core = new("SystemCore", "系统核心");
}
