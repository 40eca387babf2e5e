/*
 * Measures elapsed time between named checkpoints with one Stopwatch started at construction. Each
 * Check stores the Stopwatch ticks since the previous checkpoint and since the start. The
 * constructor and Reset add a hidden checkpoint named "_", so the node list is never empty and the
 * first real delta counts from the start. ToString and GetDetails report these values in the unit
 * chosen at construction, which defaults to microseconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Extensions;

namespace Torbelio.Baselib.Utils.Time;

public class TimeProbe
{
    // 时间显示格式
    private const string MV_TIME_FORMAT = "#,##0.###";
    private readonly List<CheckNode> _nodes = new();
    private readonly string _name;
    // 高精度计时器
    private readonly Stopwatch _watch;
    /// <summary>
    /// Stopwatch ticks at the most recent checkpoint; the next Check measures its delta from here.
    /// </summary>
    private long _lastTicks;
    private readonly TimeUnit _unit;

    // 构造函数
    public TimeProbe(string name = "", TimeUnit? timeUnit = null)
    {
        _name = name;
        _unit = timeUnit ?? TimeUnit.Microseconds;
        _watch = Stopwatch.StartNew();
        _lastTicks = _watch.ElapsedTicks;
        _ = this.Check("_");
    }

    // 获取探针启动时间
    public DateTime StartTime => DateTime.UtcNow - _watch.Elapsed;

    // 获取总耗时（时间段）
    public TimeSpan TotalTime => _watch.Elapsed;

    // 打卡记录节点（瞬间）
    public CheckNode Check(string nodeName = "")
    {
        long currentTicks = _watch.ElapsedTicks;
        long delta = currentTicks - _lastTicks;

        // The node's position in the list is passed as its index, so the hidden start node comes
        // first and the first user checkpoint follows it.
        var current = new CheckNode(_nodes.Count, nodeName, delta, currentTicks);
        _nodes.Add(current);
        _lastTicks = currentTicks;

        return current;
    }

    // 重置计时器
    public void Reset()
    {
        _watch.Restart();
        _nodes.Clear();
        // This is read after Restart, so the new hidden node gets a delta close to zero.
        _lastTicks = _watch.ElapsedTicks;
        _ = this.Check("_");
    }

    // 简洁打印总耗时
    public override string ToString()
        => $"Total: {_nodes[(_nodes.Count - 1)].TotalCost.ToTime(_unit):F3} {_unit.Desc}";

    // 打印详细节点信息
    public string GetDetails()
    {
        StringBuilder sb = new();

        if (!string.IsNullOrEmpty(_name))
        {
            _ = sb.AppendLine($"{_name}:");
        }

        // This total reads the running Stopwatch rather than the last node, so it includes time
        // after the last Check; ToString uses the last node instead.
        _ = sb.AppendLine($"Total: {this.GetTimeValue(_watch.ElapsedTicks).ToString(MV_TIME_FORMAT)} {_unit.Desc}");

        foreach (CheckNode node in _nodes)
        {
            // This skips the hidden start node, and also any user checkpoint that is itself named
            // "_".
            if (node.Name == "_")
            {
                continue;
            }

            double delta = this.GetTimeValue(node.DeltaTicks);
            double total = this.GetTimeValue(node.TotalTicks);

            _ = sb.AppendLine(
                $"[{node.Index:D2}] {node.Name,-20} " +
                $"Δ {delta.ToString(MV_TIME_FORMAT),12} | " +
                $"Σ {total.ToString(MV_TIME_FORMAT),12} {_unit.Desc}"
            );
        }

        return sb.ToString();
    }

    // 单位转换
    private double GetTimeValue(long ticks) =>
        _unit == TimeUnit.Milliseconds
        ? TicksToMilliseconds(ticks)
        : _unit == TimeUnit.Microseconds
        ? TicksToMicroseconds(ticks)
        : _unit == TimeUnit.Nanoseconds
        ? TicksToNanoseconds(ticks)
        : Stopwatch.GetElapsedTime(0, ticks).ToTime(_unit);
    /// <summary>
    /// These are Stopwatch ticks, which run at Stopwatch.Frequency per second, not 100 ns TimeSpan
    /// ticks; at a frequency of 10,000,000, 25,000 ticks give 2.5 ms.
    /// </summary>
    private static double TicksToMilliseconds(long ticks) => (double)ticks / Stopwatch.Frequency * 1000.0;
    private static double TicksToMicroseconds(long ticks) => (double)ticks / Stopwatch.Frequency * 1_000_000.0;
    private static double TicksToNanoseconds(long ticks) => (double)ticks / Stopwatch.Frequency * 1_000_000_000.0;
}
