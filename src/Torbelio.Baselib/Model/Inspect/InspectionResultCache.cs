/*
 * Keeps one TrayInspectionResult per workstation id and routes each new detection result to the
 * tray of its workstation. Reset and Clear swap in a whole new dictionary under the lock, while
 * readers use the current dictionary without locking. Completion, presence and emptiness checks
 * all look the tray up by workstation id first.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Logs;

namespace Torbelio.Baselib.Model.Inspect;

public class InspectionResultCache
{
    private readonly Lock _syncLock = new();
    private ConcurrentDictionary<int, TrayInspectionResult> _trayResults = new();

    public int TrayCount => _trayResults.Count;

    /// <summary>
    /// Returns clones in a new dictionary, so callers get a snapshot that later appends do not
    /// change.
    /// </summary>
    public IReadOnlyDictionary<int, TrayInspectionResult> TrayResults => new ReadOnlyDictionary<int, TrayInspectionResult>(
        _trayResults.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Clone()));

    /// <summary>
    /// Each listed workstation gets a fresh tray with a new 32-character hex id, and any earlier
    /// trays are dropped.
    /// </summary>
    public void Reset(List<int> workstationIds)
    {
        var newDict = new ConcurrentDictionary<int, TrayInspectionResult>();
        foreach (var id in workstationIds)
        {
            newDict[id] = new TrayInspectionResult(id, Guid.NewGuid().ToString("N"));
        }

        using (_syncLock.EnterScope())
        {
            _trayResults = newDict;
        }
    }

    public TrayInspectionResult? GetById(int workstationId)
    {
        return _trayResults.TryGetValue(workstationId, out var tray) ? tray : null;
    }

    public InspectionResult AppendResult(YoloResult<Detection>? detections, int workstationId, string trayId,
        int workpieceIndex, SurfaceType surfaceType, TimeSpan takePhoto)
    {
        // An unregistered workstation id throws instead of creating a tray.
        return _trayResults.TryGetValue(workstationId, out var tray)
            ? tray.AppendResult(detections, workstationId, trayId, workpieceIndex, surfaceType, takePhoto)
            : throw new Exception($"找不到托盘检测结果的工位号[{workstationId}]");
    }

    public bool IsCompleted(int workstationId, int workpieceCount)
    {
        if (!_trayResults.TryGetValue(workstationId, out var tray))
            throw new KeyNotFoundException($"工位 [{workstationId}] 未注册托盘检测结果。");

        var result = tray.IsCompleted(workpieceCount);
        Logger.Debug($"TrayResultCount = {tray.Count}, WorkpieceCount = {workpieceCount}, workstationId = {workstationId}");
        return result;
    }

    public bool IsAllCompleted(int workpieceCount)
    {
        // With no trays, for example after Clear, All returns true.
        return _trayResults.Values.All(tray => tray.IsCompleted(workpieceCount));
    }

    public void Clear()
    {
        using (_syncLock.EnterScope())
        {
            _trayResults = new ConcurrentDictionary<int, TrayInspectionResult>();
        }
    }

    public bool IsEmpty(int workstationId)
    {
        // A tray whose TrayId was emptied by its Clear counts as empty, just like a missing one.
        return !_trayResults.TryGetValue(workstationId, out var tray) || string.IsNullOrEmpty(tray.TrayId);
    }

    public bool Exists(int workstationId, string trayId, int workpieceId)
    {
        // Also requires the stored tray id to match, so a result under an older tray id is not
        // found.
        return _trayResults.TryGetValue(workstationId, out var tray) && tray.TrayId == trayId &&
               tray.Exists(workpieceId);
    }
}
