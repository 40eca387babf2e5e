/*
 * Collects the inspection results of one tray at a workstation, one InspectionResult per workpiece
 * index. The first AppendResult for an index creates the result, and the next one adds the second
 * side to it. IsCompleted then reports whether every workpiece has both sides. A private lock
 * guards the dictionary in every member that touches it, and enumeration and Clone work on copies
 * taken under that lock.
 */
using System.Collections;
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Model.Inspect;

public class TrayInspectionResult : IEnumerable<InspectionResult>
{
    /// <summary>
    /// Keyed by workpiece index, so each workpiece has at most one entry.
    /// </summary>
    private readonly Dictionary<int, InspectionResult> _results = new();
    private readonly Lock _syncLock = new();

    public TrayInspectionResult(int workstationId, string trayId)
    {
        WorkstationId = workstationId;
        TrayId = trayId;
        StartTime = DateTime.Now;
    }

    public int WorkstationId { get; }
    public string TrayId { get; set; }
    public DateTime StartTime { get; private set; }
    public DateTime EndTime { get; set; } = DateTime.Now;

    public int Count
    {
        get
        {
            using (_syncLock.EnterScope())
            {
                return _results.Count;
            }
        }
    }

    /// <summary>
    /// The index is a workpiece index, not a position; a missing one throws from the dictionary.
    /// </summary>
    public InspectionResult this[int index]
    {
        get
        {
            using (_syncLock.EnterScope())
            {
                return _results[index];
            }
        }
    }

    public IEnumerator<InspectionResult> GetEnumerator()
    {
        using (_syncLock.EnterScope())
        {
            // A snapshot taken under the lock is enumerated, so results added or cleared meanwhile
            // do not disturb it.
            return _results.Values.ToList().GetEnumerator();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// 是否完成检测
    /// </summary>
    /// <param name="workpieceCount"></param>
    /// <returns></returns>
    public bool IsCompleted(int workpieceCount)
    {
        using (_syncLock.EnterScope())
        {
            // 没检测完就返回False
            if (_results.Count < workpieceCount)
            {
                Logger.Debug($"工位{this.WorkstationId}上托盘检测没完成：检测结果 {_results.Count} 小于总工件数 {workpieceCount}");
                return false;
            }

            // Reached only with at least workpieceCount results, and each result must also have
            // had its second side appended. Example: four results where index 2 has only one side
            // give false and log 2.
            var incompleteIndexes = _results.Values
                .Where(r => !r.IsCompleted)
                .Select(r => r.WorkpieceIndex)
                .ToArray();

            if (incompleteIndexes.Length == 0)
            {
                Logger.Debug($"工位{this.WorkstationId}上托盘检测完毕");
                return true;
            }

            Logger.Debug($"工位{this.WorkstationId}上托盘检测未完成的工件: {string.Join(", ", incompleteIndexes)}");
            return false;
        }
    }

    /// <summary>
    /// 追加一个检测结果
    /// </summary>
    /// <param name="detections"></param>
    /// <param name="workstationId"></param>
    /// <param name="trayId"></param>
    /// <param name="workpieceIndex"></param>
    /// <param name="surfaceType"></param>
    /// <param name="takePhoto"></param>
    /// <returns></returns>
    public InspectionResult AppendResult(YoloResult<Detection>? detections, int workstationId, string trayId,
        int workpieceIndex, SurfaceType surfaceType, TimeSpan takePhoto)
    {
        using (_syncLock.EnterScope())
        {
            // A second call for the same index goes to AppendSecondSide, and so does any later
            // call, adding more timing and possibly more defects.
            if (_results.TryGetValue(workpieceIndex, out var existing))
            {
                existing.AppendSecondSide(detections, surfaceType, takePhoto);
            }
            else
            {
                // The trayId argument is stored in the new result; it is not compared with this
                // tray's TrayId.
                existing = new InspectionResult(workstationId, trayId, workpieceIndex, surfaceType, detections,
                    takePhoto);
                _results[workpieceIndex] = existing;
            }

            // EndTime moves on each append, so it marks the time of the latest result.
            EndTime = DateTime.Now;
            return existing;
        }
    }

    public InspectionResult? GetResult(int workpieceIndex)
    {
        using (_syncLock.EnterScope())
        {
            return _results.TryGetValue(workpieceIndex, out var result) ? result : null;
        }
    }

    public bool Exists(int workpieceIndex)
    {
        using (_syncLock.EnterScope())
        {
            return _results.ContainsKey(workpieceIndex);
        }
    }

    public void Clear()
    {
        using (_syncLock.EnterScope())
        {
            _results.Clear();
            // InspectionResultCache.IsEmpty treats an empty TrayId as an empty tray.
            TrayId = string.Empty;
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
        }
    }

    public override string ToString()
    {
        return $"TrayId: {TrayId}, Workstation: {WorkstationId}, Results: {Count}, " +
               $"Time: {StartTime:yyyy-MM-dd HH:mm:ss} ~ {EndTime:yyyy-MM-dd HH:mm:ss}";
    }

    public TrayInspectionResult Clone()
    {
        using (_syncLock.EnterScope())
        {
            // StartTime has a private setter, which this class can still set in the initializer,
            // replacing the time set by the constructor.
            var clone = new TrayInspectionResult(WorkstationId, TrayId)
            {
                StartTime = this.StartTime,
                EndTime = this.EndTime
            };

            foreach (var r in this._results.Values)
            {
                // Each result is cloned, so the copy's results can be read without this tray's
                // lock.
                clone._results[r.WorkpieceIndex] = r.Clone();
            }

            return clone;
        }
    }
}
