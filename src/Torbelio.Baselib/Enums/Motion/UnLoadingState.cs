/*
 * Lists the states of the unloading station as static BaseEnum instances coded by field name. The
 * labels describe a lift lowering, a move to the receiving area, the tray rising into it and the
 * conveyor returning.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{
    public class UnLoadingState(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly UnLoadingState Idle = new(nameof(Idle), "空闲");
        public static readonly UnLoadingState WaitDetect = new(nameof(WaitDetect), "检查状态");
        /// <summary>
        /// This is the lift in the unloading area going down, before the move to the receiving
        /// area.
        /// </summary>
        public static readonly UnLoadingState WaitGoDown = new(nameof(WaitGoDown), "待下降，下料区升降台下降");
        public static readonly UnLoadingState WaitToReceivingArea = new(nameof(WaitToReceivingArea), "待移动，下料区移动收料区");
        public static readonly UnLoadingState WaitReceivingTrayGoUp = new(nameof(WaitReceivingTrayGoUp), "待上升，托盘上升放入收料区");
        public static readonly UnLoadingState WaitReturn = new(nameof(WaitReturn), "待返回，等待传送装置返回");
        public static readonly UnLoadingState Error = new(nameof(Error), "故障");
    }
}
