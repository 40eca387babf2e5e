/*
 * Lists the events that drive the unloading station between UnLoadingState values, as static
 * BaseEnum instances whose code is the field name.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion
{
    public class UnLoadingStateTrigger(string code, string desc):BaseEnum(code, desc)
    {
        public static readonly UnLoadingStateTrigger Start = new(nameof(Start), "启动");
        public static readonly UnLoadingStateTrigger Detected = new(nameof(Detected), "检测完毕");
        /// <summary>
        /// GoDowned and ReceivingTrayGoUped keep their spelling as codes, since nameof copies the
        /// field name exactly.
        /// </summary>
        public static readonly UnLoadingStateTrigger GoDowned = new(nameof(GoDowned), "降台下降");
        public static readonly UnLoadingStateTrigger ArriveReceivingArea = new(nameof(ArriveReceivingArea), "到达收料区");
        public static readonly UnLoadingStateTrigger ReceivingTrayGoUped = new(nameof(ReceivingTrayGoUped), "收料区托盘上升");
        public static readonly UnLoadingStateTrigger Returned = new(nameof(Returned), "传送装置返回下料区");
        public static readonly UnLoadingStateTrigger Error = new(nameof(Error), "触发告警");
    }
}
