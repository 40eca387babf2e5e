/*
 * Adds the start and completion triggers for inspection to the shared base triggers, which stay
 * reachable through inheritance.
 */
namespace Torbelio.Baselib.Enums.State;

public class InspectionStateTrigger : BaseStateTrigger
{
    public InspectionStateTrigger(string code, string desc) : base(code, desc)
    {
    }

    public static readonly InspectionStateTrigger Inspection = new(nameof(Inspection), "开始检测");
    public static readonly InspectionStateTrigger InspectionComplete = new(nameof(InspectionComplete), "检测完成");
}
