/*
 * Names the machine learning frameworks as code and description pairs.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Inspect;

/// <summary>
/// 机器学习框架类型
/// </summary>
public class ModelFrame(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// Each code matches its field name.
    /// </summary>
    public static readonly ModelFrame TorbelioSharp = new("TorbelioSharp", "TorbelioSharp框架");
    public static readonly ModelFrame SilkOpenCl = new("SilkOpenCl", "Silk OpenCL框架");
    public static readonly ModelFrame YoloSharp = new("YoloSharp", "YoloSharp框架");
    public static readonly ModelFrame OpenCvSharp = new("OpenCvSharp", "OpenCvSharp框架");
}
