/*
 * Declares the events for the whole lens-check cycle: start; completion of loading, detection,
 * marking and unloading; pause, resume, stop and reset; a raised fault; and recovery.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System
{
    public class LensCheckStateTrigger: BaseEnum
    {
        /// <summary>
        /// Protected, so only derived types can add triggers, and the values below are created from
        /// inside the class.
        /// </summary>
        protected LensCheckStateTrigger(string code, string desc) : base(code, desc)
        {
        }

        public static readonly  LensCheckStateTrigger Start = new(nameof (Start),"启动流程");
        public static readonly  LensCheckStateTrigger LoadComplete= new(nameof(LoadComplete), "上料完成");
        public static readonly  LensCheckStateTrigger DetectComplete = new(nameof(DetectComplete), "检测完成");
        public static readonly LensCheckStateTrigger MarkComplete = new(nameof(MarkComplete), "打点完成");
        public static readonly LensCheckStateTrigger UnloadComplete = new(nameof(UnloadComplete), "下料完成");
        public static readonly LensCheckStateTrigger Pause = new(nameof(Pause), "暂停");
        public static readonly LensCheckStateTrigger Resume = new(nameof(Resume), "恢复");
        public static readonly LensCheckStateTrigger Stop = new(nameof(Stop), "停止");
        public static readonly LensCheckStateTrigger Reset = new(nameof(Reset), "执行复位");
        /// <summary>
        /// ErrorOccurred pairs with Recover, whose description covers recovery from both an error
        /// and a reset.
        /// </summary>
        public static readonly LensCheckStateTrigger ErrorOccurred = new(nameof(ErrorOccurred), "出现故障");
        public static readonly LensCheckStateTrigger Recover = new(nameof(Recover), "从错误或复位中恢复");
    }
}
