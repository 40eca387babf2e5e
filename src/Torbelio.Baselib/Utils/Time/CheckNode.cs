using System.Diagnostics;

namespace Torbelio.Baselib.Utils.Time;

/// <summary>
/// 计时检查点节点（不可变、线程安全）
/// 描述一次打点的基本信息
/// </summary>
/// <param name="index"> 打点顺序（从 0 开始）</param>
/// <param name="name"> 打点名称</param>
/// <param name="deltaTicks">距离上一个点的耗时（Ticks）</param>
/// <param name="totalTicks">  相对起点的总耗时（Ticks）</param>
public record CheckNode(
    int Index,
    string Name,
    long DeltaTicks,
    long TotalTicks
)
{
    /// <summary>
    /// 打点顺序索引（从 0 开始）
    /// </summary>
    public int Index { get; init; } = Index;

    /// <summary>
    /// 打点名称
    /// </summary>
    public string Name { get; init; } = Name;

    /// <summary>
    /// 本次打点距离【上一个点】的耗时（Ticks）
    /// </summary>
    public long DeltaTicks { get; init; } = DeltaTicks;

    /// <summary>
    /// 本次打点相对【起点】的总耗时（Ticks）
    /// </summary>
    public long TotalTicks { get; init; } = TotalTicks;

    /// <summary>
    /// 当前点距离上一个点的时间跨度
    /// </summary>
    public TimeSpan CurrentCost => Stopwatch.GetElapsedTime(0, DeltaTicks);

    /// <summary>
    /// 当前点相对起点的总时间跨度
    /// </summary>
    public TimeSpan TotalCost => Stopwatch.GetElapsedTime(0, TotalTicks);
}
