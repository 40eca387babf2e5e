/*
 * Holds the inspection outcome for one workpiece, built from YOLO detections of its first side and
 * extended with the second side. The constructor turns detections into front or back defect lists
 * and copies the timings. AppendSecondSide adds the other side, sums the timings and sets
 * IsCompleted. Status keeps Marked, Empty or Unknown once stored; otherwise it is worked out from
 * the defect count on each read.
 */
using Compunet.YoloSharp.Data;
using Newtonsoft.Json;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Extensions.Ai;
using Torbelio.Baselib.Utils.Files;
using SixLabors.ImageSharp;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace Torbelio.Baselib.Model.Inspect;

/// <summary>
/// 检测结果
/// </summary>
public class InspectionResult : DetectResult
{
    /// <summary>
    /// Stored status: only Marked, Empty and Unknown are returned as stored, and any other value
    /// lets Status fall back to the defect count.
    /// </summary>
    [NotMapped] [JsonIgnore] private InspectStatus _baseStatus = InspectStatus.NotInspected;

    public InspectionResult() : base()
    {

    }

    /// <summary>
    /// 初始化检测结果
    /// </summary>
    /// <param name="workstationId"></param>
    /// <param name="trayId"></param>
    /// <param name="workpieceIndex"></param>
    /// <param name="surfaceType"></param>
    /// <param name="detections"></param>
    /// <param name="takePhoto"></param>
    public InspectionResult(int workstationId, string trayId, int workpieceIndex, SurfaceType surfaceType,
        YoloResult<Detection>? detections, TimeSpan takePhoto) : base(workstationId, trayId, workpieceIndex)
    {
        // 没有检测结果，这种情况一般不可能了，务必保证检测结果是通过检测或是未检测出的数据
        if (detections == null)
        {
            // Since detections is null here, the null-conditional reads always give a 0x0 image
            // size and a default speed, so the timings copied below become zero.
            detections = new YoloResult<Detection>([])
            {
                ImageSize = detections?.ImageSize ?? new Size(0, 0),
                Speed = detections?.Speed ?? default
            };
            // Sets a missing result to Unknown so it does not read as Ok for having no defects.
            Status = InspectStatus.Unknown;
        }

        this.ImageSize = detections.ImageSize;
        Preprocess = detections.Speed.Preprocess;
        Inference = detections.Speed.Inference;
        Postprocess = detections.Speed.Postprocess;
        TakePhoto = takePhoto;

        // The surface decides which list gets the defects; the other list stays empty until
        // AppendSecondSide.
        if (surfaceType == SurfaceType.Front)
        {
            FrontDefects = detections.Select(d => d.ToDefect(detections.ImageSize)).ToList();
        }
        else
        {
            BackDefects = detections.Select(d => d.ToDefect(detections.ImageSize)).ToList();
        }

        // 空识别
        if (detections.Count == 1)
        {
            // A lone detection may be a marker class rather than a defect. Empty means no
            // workpiece in the slot, so both lists are cleared and Count becomes 0. Unknown keeps
            // the defect but fixes the status.
            var defectType = DefectType.OfYolo(detections[0]);
            if (defectType == DefectType.Empty)
            {
                Status = InspectStatus.Empty;
                FrontDefects.Clear();
                BackDefects.Clear();
            }
            else if (defectType == DefectType.Unknown)
            {
                Status = InspectStatus.Unknown;
            }
        }

        InspectionTime = DateTime.Now;
        // Left false so the owning tray treats this workpiece as waiting for its second side.
        IsCompleted = false;
    }

    [NotMapped] public Size ImageSize { get; init; } = new(0, 0);
    [field: NotMapped] [field: JsonIgnore] public List<Defect> FrontDefects { get; set; } = [];
    [field: NotMapped] [field: JsonIgnore] public List<Defect> BackDefects { get; set; } = [];
    public DateTime InspectionTime { get; set; } = DateTime.Now;
    public TimeSpan Preprocess { get; set; }
    public TimeSpan Inference { get; set; }
    public TimeSpan Postprocess { get; set; }
    public TimeSpan TakePhoto { get; set; }
    public bool IsCompleted { get; set; } // 是否完成检测
    /// <summary>
    /// Example: with the stored value NotInspected and two front defects, Count is 2 and Ng is
    /// returned; once both lists are emptied it returns Ok.
    /// </summary>
    public InspectStatus Status
    {
        get
        {
            if (_baseStatus == InspectStatus.Marked || _baseStatus == InspectStatus.Empty || _baseStatus == InspectStatus.Unknown)
                return _baseStatus;

            return Count <= 0 ? InspectStatus.Ok : InspectStatus.Ng;
        }
        set => _baseStatus = value;
    }

    /// <summary>
    /// Hides the base Count so the count covers the defects of both sides.
    /// </summary>
    [JsonIgnore] public new int Count => FrontDefects.Count + BackDefects.Count;
    /// <summary>
    /// Example: 2 ms preprocess, 10 ms inference, 1 ms postprocess and 50 ms photo give 63 ms.
    /// </summary>
    [JsonIgnore] public TimeSpan TotalCost => Preprocess + Inference + Postprocess + TakePhoto;
    [JsonIgnore] public bool HasDefect => Count > 0;

    /// <summary>
    /// 追加反面检测结果
    /// </summary>
    /// <param name="detections"></param>
    /// <param name="surfaceType"></param>
    /// <param name="takePhoto"></param>
    public void AppendSecondSide(YoloResult<Detection>? detections, SurfaceType surfaceType, TimeSpan takePhoto)
    {
        // Set before the early return, so a second side with no detections still completes the
        // workpiece and adds its photo time.
        this.IsCompleted = true;

        InspectionTime = DateTime.Now;
        TakePhoto += takePhoto;

        // 如果反面检测到了托盘位没工件，则跳过该结果
        if (detections == null || detections.Count == 0)
            return;


        // 空识别
        var defectType = DefectType.OfYolo(detections[0]);
        // Only the first detection is checked here, whatever the count. Empty clears both sides
        // even if the first side found defects. An Unknown first detection, or a status already
        // Empty, drops this side's defects without changing the status.
        if (defectType == DefectType.Empty)
        {
            Status = InspectStatus.Empty;
            FrontDefects.Clear();
            BackDefects.Clear();
        }
        else if (defectType != DefectType.Unknown && _baseStatus != InspectStatus.Empty)
        {
            if (surfaceType == SurfaceType.Front)
            {
                FrontDefects.AddRange(detections.Select(d => d.ToDefect(detections.ImageSize)));
            }
            else
            {
                BackDefects.AddRange(detections.Select(d => d.ToDefect(detections.ImageSize)));
            }
        }

        // Speeds are added after the branch, so they count even when the defects were dropped.
        Preprocess += detections.Speed.Preprocess;
        Inference += detections.Speed.Inference;
        Postprocess += detections.Speed.Postprocess;
    }

    /// <summary>
    /// 获取花费的时间信息
    /// </summary>
    /// <returns></returns>
    public string GetCostInfo()
    {
        var values = new StringBuilder()
            .AppendLine($"Preprocess: {Preprocess.TotalMilliseconds} ms")
            .AppendLine($"Inference: {Inference.TotalMilliseconds} ms")
            .AppendLine($"Postprocess: {Postprocess.TotalMilliseconds} ms")
            .AppendLine($"TakePhoto: {TakePhoto.TotalMilliseconds} ms")
            .AppendLine($"Total: {TotalCost.TotalMilliseconds} ms");

        return values.ToString();
    }

    public InspectionResult Clone()
    {
        // Defect lists are rebuilt through Defect.Clone, so adding to or clearing either copy's
        // lists leaves the other's lists unchanged.
        var clone = new InspectionResult()
        {
            Id = Id,
            WorkstationId = WorkstationId,
            TrayId = TrayId,
            WorkpieceIndex = WorkpieceIndex,
            InspectionTime = InspectionTime,
            ImageSize = ImageSize,
            Status = _baseStatus,
            Preprocess = Preprocess,
            Inference = Inference,
            Postprocess = Postprocess,
            TakePhoto = TakePhoto,
            IsCompleted = IsCompleted,
            FrontDefects = FrontDefects.Select(d => d.Clone()).ToList(),
            BackDefects = BackDefects.Select(d => d.Clone()).ToList()
        };
        return clone;
    }

    public void Save(string filePath)
    {
        JsonFileHelper.Save(this, filePath);
    }

    public override string ToString()
    {
        return $"检测结果[" +
               $"工位号={WorkstationId}, " +
               $"托盘号={TrayId}, " +
               $"工件序号={WorkpieceIndex}, " +
               $"检测结果={Status.Desc}, " +
               $"正面结果数={FrontDefects.Count}, " +
               $"背面结果数={BackDefects.Count}, " +
               $"花费时间={TotalCost.TotalMilliseconds:F1}ms, " +
               $"检测日期={InspectionTime:HH:mm:ss.fff}]";
    }
}
