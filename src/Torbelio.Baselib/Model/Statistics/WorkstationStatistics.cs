using Torbelio.Baselib.Enums.System;

namespace Torbelio.Baselib.Model.Statistics;

/// <summary>
/// 工位统计信息类
/// </summary>
public class WorkstationStatistics
{
    /// <summary>
    /// 合格品数量
    /// </summary>
    public int OkCount { get; set; }

    /// <summary>
    /// 缺陷品数量
    /// </summary>
    public int NgCount { get; set; }

    /// <summary>
    /// 总共成本
    /// </summary>
    public long TotalCost { get; set; }

    /// <summary>
    /// 总共数量
    /// </summary>
    public int TotalCount => OkCount + NgCount;

    /// <summary>
    /// 平均成本
    /// </summary>
    public double AverageCost => TotalCount != 0 ? (double)TotalCost / TotalCount : 0;

    /// <summary>
    /// 良率
    /// </summary>
    public double Yield => TotalCount != 0 ? (double)OkCount / TotalCount : 0;

    /// <summary>
    /// 相机状态
    /// </summary>
    public SystemState CameraState { get; set; } = SystemState.Idle;

    /// <summary>
    /// 墨滴状态
    /// </summary>
    public SystemState InkState { get; set; } = SystemState.Idle;

    /// <summary>
    /// 工位状态
    /// </summary>
    public SystemState WorkstationState { get; set; } = SystemState.Idle;

    /// <summary>
    /// 重置统计数据
    /// </summary>
    public virtual void Reset()
    {
        // The three states are not reset here, so a station keeps showing its last state after a
        // reset.
        OkCount = 0;
        NgCount = 0;
        TotalCost = 0;
    }
}
