/*
 * Extends the shared base states with one inspection-specific state, waiting for detection.
 */
namespace Torbelio.Baselib.Enums.State;

public class InspectionState:BaseState
{
    public InspectionState(string code, string desc) : base(code, desc)
    {
    }

    public static readonly InspectionState InspectionIng = new(nameof(InspectionIng), "待检测");

}
