/*
 * Declares the two trigger edges, RisingEdge and FallingEdge, as BaseEnum instances with a code
 * and a Chinese description.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class TriggerPolarity : BaseEnum
{
    public TriggerPolarity(string code, string desc) : base(code, desc)
    {
    }

    public static readonly TriggerPolarity RisingEdge = new("RisingEdge", "上升沿");
    public static readonly TriggerPolarity FallingEdge = new("FallingEdge", "下降沿");
}
