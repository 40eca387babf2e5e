/*
 * Declares four tensor dimension orders as BaseEnum values: batched NCHW and NHWC, and unbatched
 * CHW and HWC, with channels either before or after height and width.
 */
namespace Torbelio.Baselib.Enums.Inspect;

using Torbelio.Baselib.Enums.Core;

public class TensorLayout(string code, string desc) : BaseEnum(code, desc)
{
    public static readonly TensorLayout Nchw = new TensorLayout("NCHW", "NCHW排列");
    public static readonly TensorLayout Nhwc = new TensorLayout("NHWC", "NHWC排列");
    public static readonly TensorLayout Chw = new TensorLayout("CHW", "CHW排列");
    public static readonly TensorLayout Hwc = new TensorLayout("HWC", "HWC排列");
}
