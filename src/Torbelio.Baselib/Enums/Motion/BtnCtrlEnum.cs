/*
 * Declares the control-button states Idle, EmergencyStop, Reset, Start, Stop and Pause as BaseEnum
 * instances with a code and a Chinese description.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class BtnCtrlEnum : BaseEnum
{
    /// <summary>
    /// The constructor is public, so further instances can be created outside this class.
    /// </summary>
    public BtnCtrlEnum(string code, string desc) : base(code, desc)
    {
    }

    public static readonly BtnCtrlEnum Idle = new("Idle", "空闲状态");
    public static readonly BtnCtrlEnum EmergencyStop = new("EmergencyStop", "急停");
    public static readonly BtnCtrlEnum Reset = new("Reset", "复位");
    public static readonly BtnCtrlEnum Start = new("Start", "运行");
    public static readonly BtnCtrlEnum Stop = new("Stop", "停止");
    public static readonly BtnCtrlEnum Pause = new("Pause", "暂停");
}
