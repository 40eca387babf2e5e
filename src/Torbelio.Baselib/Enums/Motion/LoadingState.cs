/*
 * Lists the states of the loading station as static BaseEnum instances, coded by field name. The
 * labels trace a feeder moving to and back from the loading area, then a tray being picked up,
 * carried to detection and released.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{
    public class LoadingState(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly LoadingState Idle = new(nameof(Idle), "空闲");
        public static readonly LoadingState WaitDetect = new(nameof(WaitDetect), "检查状态");
        /// <summary>
        /// Per its label, the material-preparation bin moves into the loading area.
        /// WaitFeederReturn then covers its move back.
        /// </summary>
        public static readonly LoadingState WaitToFeeder = new(nameof(WaitToFeeder), "待备料，备料区仓移动到上料区");
        public static readonly LoadingState WaitFeederReturn = new(nameof(WaitFeederReturn), "待返回，备料区移回原位");
        public static readonly LoadingState WaitTrayPickup = new(nameof(WaitTrayPickup), "待抓取，托盘抓取");
        public static readonly LoadingState WaitToDetection = new(nameof(WaitToDetection), "待移动，移动到检测区");
        /// <summary>
        /// Release means lowering and opening the clamp. WaitPickupReturn follows for the clamp's
        /// return.
        /// </summary>
        public static readonly LoadingState WaitPickupRelease = new(nameof(WaitPickupRelease), "待释放，下降并释放夹具");
        public static readonly LoadingState WaitPickupReturn = new(nameof(WaitPickupReturn), "待返回，等待夹具返回");
        public static readonly LoadingState Error = new(nameof(Error), "故障");
    }
}
