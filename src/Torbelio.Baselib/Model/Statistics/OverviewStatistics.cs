/*
 * Aggregates per-workstation OK and NG counts, costs and states into line-wide totals. The
 * constructor creates one WorkstationStatistics per station, keyed 1 to workstationCount. Update,
 * the three state setters and Reset(int) look the station up by that key and do nothing for an
 * unknown id. The line totals are not stored but summed over all stations on every read, and line
 * Yield is a percentage (90 OK and 10 NG give 90), whereas WorkstationStatistics.Yield is a
 * fraction.
 */
using Torbelio.Baselib.Enums.System;
using System.Collections.Concurrent;

namespace Torbelio.Baselib.Model.Statistics;

/// <summary>
/// 概览统计信息类
/// </summary>
public class OverviewStatistics
{
    /// <summary>
    /// 初始化概览统计类的新实例
    /// </summary>
    /// <param name="workstationCount">工位数量</param>
    public OverviewStatistics(int workstationCount)
    {
        WorkstationCount = workstationCount;
        WorkstationStatistics = [];
        // Keys start at 1, not 0, and a count of zero or less leaves the dictionary empty.
        for (int i = 1; i <= workstationCount; i++)
        {
            WorkstationStatistics[i] = new WorkstationStatistics();
        }
    }

    /// <summary>
    /// 各工位统计数据的线程安全字典
    /// </summary>
    public ConcurrentDictionary<int, WorkstationStatistics> WorkstationStatistics { get; }

    /// <summary>
    /// 工位总数
    /// </summary>
    public int WorkstationCount { get; }

    /// <summary>
    /// 总工作毫秒数
    /// </summary>
    public long TotalWorkMilliseconds { get; private set; }

    /// <summary>
    /// 通过索引器访问指定工位统计信息
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <returns>工位统计信息</returns>
    public WorkstationStatistics this[int workstationId] => WorkstationStatistics[workstationId];

    /// <summary>
    /// 全线OK总数
    /// </summary>
    public int OkCount => WorkstationStatistics.Values.Sum(ws => ws.OkCount);

    /// <summary>
    /// 全线NG总数
    /// </summary>
    public int NgCount => WorkstationStatistics.Values.Sum(ws => ws.NgCount);

    /// <summary>
    /// 全线产品总数
    /// </summary>
    public int TotalCount => OkCount + NgCount;

    /// <summary>
    /// 全线累计成本
    /// </summary>
    public long TotalCost => WorkstationStatistics.Values.Sum(ws => ws.TotalCost);

    /// <summary>
    /// 全线平均成本
    /// </summary>
    public double AverageCost => TotalCount != 0 ? (double)TotalCost / TotalCount : 0;

    /// <summary>
    /// 全线良率
    /// </summary>
    public double Yield => TotalCount != 0 ? (double)OkCount / TotalCount * 100 : 0;

    /// <summary>
    /// 全线UPH(每小时产量)
    /// </summary>
    public double Uph
    {
        get
        {
            // Converts milliseconds to hours: 120 products over 1,800,000 ms is 0.5 h and gives
            // 240 per hour. With no recorded time it returns 0.
            return TotalWorkMilliseconds != 0
                ? TotalCount / (TotalWorkMilliseconds / 1000.0 / 3600.0)
                : 0;
        }
    }

    /// <summary>
    /// 更新指定工位的统计数据
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <param name="isOk">产品是否OK</param>
    /// <param name="cost">产品成本(系统计算单位)</param>
    /// <param name="totalWorkMilliseconds">总工作毫秒数</param>
    public void Update(int workstationId, bool isOk, long cost, long totalWorkMilliseconds)
    {
        // An id outside the keys made by the constructor is dropped silently, and
        // TotalWorkMilliseconds is then not updated either.
        if (!WorkstationStatistics.TryGetValue(workstationId, out WorkstationStatistics? stats))
        {
            return;
        }

        if (isOk)
        {
            stats.OkCount++;
        }
        else
        {
            stats.NgCount++;
        }

        stats.TotalCost += cost;
        // The elapsed time is replaced, not added, so callers pass the running total since the
        // last reset.
        TotalWorkMilliseconds = totalWorkMilliseconds;
    }

    /// <summary>
    /// 设置指定工位的工作状态
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <param name="state">工位状态</param>
    public void SetWorkstationState(int workstationId, SystemState state)
    {
        // As in Update, an unknown workstation id leaves everything unchanged.
        if (WorkstationStatistics.TryGetValue(workstationId, out WorkstationStatistics? stats))
        {
            stats.WorkstationState = state;
        }
    }

    /// <summary>
    /// 设置指定工位的相机状态
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <param name="state">相机状态</param>
    public void SetCameraState(int workstationId, SystemState state)
    {
        if (WorkstationStatistics.TryGetValue(workstationId, out WorkstationStatistics? stats))
        {
            stats.CameraState = state;
        }
    }

    /// <summary>
    /// 设置指定工位的墨滴状态
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <param name="state">墨滴状态</param>
    public void SetInkState(int workstationId, SystemState state)
    {
        if (WorkstationStatistics.TryGetValue(workstationId, out WorkstationStatistics? stats))
        {
            stats.InkState = state;
        }
    }

    /// <summary>
    /// 重置所有统计数据
    /// </summary>
    public void Reset()
    {
        foreach (WorkstationStatistics stats in WorkstationStatistics.Values)
        {
            stats.Reset();
        }

        // Only the full reset clears the elapsed time. Reset(int) keeps it, so Uph afterwards
        // divides the remaining stations' counts by the whole line's time.
        TotalWorkMilliseconds = 0;
    }

    /// <summary>
    /// 重置特定工位的统计数据
    /// </summary>
    public void Reset(int workstationId)
    {
        // The base WorkstationStatistics.Reset clears that station's counts and cost but not its
        // three states.
        if (WorkstationStatistics.TryGetValue(workstationId, out WorkstationStatistics? stats))
        {
            stats.Reset();
        }
    }
}
