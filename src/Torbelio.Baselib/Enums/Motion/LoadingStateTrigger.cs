/*
 * Lists the events that move the loading station between LoadingState values, as static BaseEnum
 * instances coded by field name. Each mostly marks the end of one waiting state, though no pairing
 * is coded here.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{
    public class LoadingStateTrigger(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly LoadingStateTrigger Start = new(nameof(Start), "启动");
        public static readonly LoadingStateTrigger Detected = new(nameof(Detected), "检测完毕");
        public static readonly LoadingStateTrigger ArriveFeederArea = new(nameof(ArriveFeederArea), "到达上料区");
        public static readonly LoadingStateTrigger FeederReturned = new(nameof(FeederReturned), "备料区已返回");
        public static readonly LoadingStateTrigger TrayPickup = new(nameof(TrayPickup), "托盘抓取");
        /// <summary>
        /// ArriveDetectionArea would end WaitToDetection, and PickupReleased would end
        /// WaitPickupRelease.
        /// </summary>
        public static readonly LoadingStateTrigger ArriveDetectionArea = new(nameof(ArriveDetectionArea), "夹具到达检测区");
        /// <summary>
        /// Per its label, the clamp has returned to the loading area, which would close
        /// WaitPickupReturn.
        /// </summary>
        public static readonly LoadingStateTrigger PickupReturned = new(nameof(PickupReturned), "夹具返回上料区");
        public static readonly LoadingStateTrigger PickupReleased = new(nameof(PickupReleased), "放置托盘");
        public static readonly LoadingStateTrigger Error = new(nameof(Error), "触发告警");
    }
}
