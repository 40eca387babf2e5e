/*
 * Declares the two overflow policies, EvictOthers and Drop, as BaseEnum instances, each with a
 * code and a description.
 */
namespace Torbelio.Baselib.Enums.Common;

using Torbelio.Baselib.Enums.Core;

public sealed class OverflowPolicy(string code, string desc) : BaseEnum(code, desc)
{
    public static readonly OverflowPolicy EvictOthers = new OverflowPolicy("EvictOthers", "驱逐其他");
    public static readonly OverflowPolicy Drop = new OverflowPolicy("Drop", "直接舍弃");
}
