/*
 * Checks the defect-detection layer using YOLO detections built by hand. Det and Result give each
 * result a fixed 1000 × 800 image size and 1, 2 and 3 ms timings, and several expected totals
 * below depend on those numbers. The tests follow detections through non-maximum suppression,
 * conversion to Defect and back, label files and summaries, drawing on an image, and circle and
 * grid analysis. They then cover per-side and per-tray inspection results, the result cache and
 * production statistics. Files are written to temporary paths and deleted afterwards.
 */
using Compunet.YoloSharp.Data;
using Compunet.YoloSharp.Metadata;
using OpenCvSharp;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Extensions.Ai;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Model.Statistics;
using Torbelio.Baselib.Utils.Inspection;
using Point = SixLabors.ImageSharp.Point;
using Rectangle = SixLabors.ImageSharp.Rectangle;
using Size = SixLabors.ImageSharp.Size;

namespace Torbelio.Baselib.Tests;

public class InspectionTests
{
    /// <summary>
    /// The YoloName takes the DefectType's Value as class id and its Code as name, which lets
    /// DefectType.OfYolo map it back.
    /// </summary>
    private static Detection Det(DefectType type, int x, int y, int w, int h, float confidence = 0.9f) =>
        new() { Name = new YoloName(type.Value, type.Code), Confidence = confidence, Bounds = new Rectangle(x, y, w, h) };

    /// <summary>
    /// Preprocess, inference and postprocess times are 1, 2 and 3 ms, so totals below count 6 ms
    /// per result.
    /// </summary>
    private static YoloResult<Detection> Result(params Detection[] detections) =>
        new(detections) { ImageSize = new Size(1000, 800), Speed = new SpeedResult(TimeSpan.FromMilliseconds(1), TimeSpan.FromMilliseconds(2), TimeSpan.FromMilliseconds(3)) };

    [Fact]
    public void Detector_output_is_post_processed()
    {
        var a = Det(DefectType.Dot, 0, 0, 10, 10, 0.9f);
        var b = Det(DefectType.Dot, 1, 1, 10, 10, 0.8f);
        var c = Det(DefectType.Scratch, 1, 1, 10, 10, 0.7f);
        var d = Det(DefectType.Dot, 50, 50, 10, 10, 0.6f);
        // a and b are both Dot with IoU 0.68, so the less confident b is dropped. c overlaps a as
        // much but is a Scratch and stays, and d overlaps nothing. Survivors come out by falling
        // confidence, whatever the input order.
        Assert.Equal([a, c, d], YoloUtils.ApplyNms([b, d, c, a], 0.5f));
        // Two 10 × 10 boxes offset by 1 share 9 × 9 = 81 pixels, and their union is 100 + 100 − 81
        // = 119.
        Assert.Equal(81f / 119f, YoloUtils.IoU(a.Bounds, b.Bounds), 4);
        Assert.Equal(0f, YoloUtils.IoU(a.Bounds, d.Bounds));
        // Two rows of three, [1, 2, 3] and [4, 5, 6], are regrouped by column: 1, 4, then 2, 5,
        // then 3, 6.
        Assert.Equal([1f, 4f, 2f, 5f, 3f, 6f], YoloUtils.TransposeToAnchorMajor([1, 2, 3, 4, 5, 6], 2, 3));
        Assert.Equal(0.5f, YoloUtils.Sigmoid(0));
        // As with LetterboxInfo, 200 × 100 into 100 gives scale 0.5 and 25 rows of top padding;
        // with false the result is (1, 0, 0).
        Assert.Equal((0.5f, 0, 25), YoloUtils.CalculateScaleAndPadding(200, 100, 100, true));
        Assert.Equal((1f, 0, 0), YoloUtils.CalculateScaleAndPadding(200, 100, 100, false));
        using var dummy = YoloUtils.CreateDummyImage(4, 3);
        Assert.Equal((4, 3), (dummy.Width, dummy.Height));
        // The dummy data holds 3 bytes per pixel: 4 × 3 × 3 = 36.
        Assert.Equal(36, YoloUtils.CreateDummyImageData(4, 3).Length);
    }

    [Fact]
    public void Detections_become_defects_and_back()
    {
        var size = new Size(640, 480);
        var defect = Det(DefectType.Scratch, 5, 6, 7, 8, 0.75f).ToDefect(size);
        // The float confidence 0.75 is exact in binary, so it compares equal as a double.
        Assert.Equal((DefectType.Scratch, new Rectangle(5, 6, 7, 8), size, 0.75), (defect.Type, defect.Bounds, defect.ImageSize, defect.Confidence));
        // An unknown class id 99 maps to DefectType.Unknown rather than failing.
        Assert.Same(DefectType.Unknown, new Detection { Name = new YoloName(99, "x") }.ToDefect(size).Type);
        var back = defect.ToYoloDetection();
        // The conversion back uses the type's class id, 8 for Scratch, and its name.
        Assert.Equal((new YoloName(8, "Scratch"), 0.75f), (back.Name, back.Confidence));

        List<Defect> defects = [defect, new Defect { Type = null, Bounds = new Rectangle(1, 1, 1, 1), ImageSize = size },
            new Defect { Type = DefectType.Dot, Bounds = Rectangle.Empty, ImageSize = size }];
        // Defects with no Type or with empty bounds are skipped, so only one detection remains.
        Assert.Single(defects.ToYoloDetections());
        var result = new List<Detection> { back }.ToYoloResult(size);
        Assert.Equal((1, size), (result.Count, result.ImageSize));

        var inspection = new InspectionResult(1, "T", 0, SurfaceType.Back, Result(Det(DefectType.Dot, 1, 2, 3, 4)), TimeSpan.Zero);
        // Only the surface the result was recorded for, Back, yields its detection and the 2 ms
        // inference time; Front gives an empty result.
        var fromInspection = inspection.ToYoloResult(SurfaceType.Back);
        Assert.Equal(new Rectangle(1, 2, 3, 4), Assert.Single(fromInspection).Bounds);
        Assert.Equal(TimeSpan.FromMilliseconds(2), fromInspection.Speed.Inference);
        Assert.Empty(inspection.ToYoloResult(SurfaceType.Front));

        // The result is true only when every detection has the given type.
        Assert.True(new List<Detection> { Det(DefectType.Dot, 0, 0, 1, 1), Det(DefectType.Dot, 2, 2, 1, 1) }.IsSameType(DefectType.Dot));
        Assert.False(new List<Detection> { Det(DefectType.Dot, 0, 0, 1, 1), Det(DefectType.Crack, 0, 0, 1, 1) }.IsSameType(DefectType.Dot));
        Assert.Same(DefectType.Crack, DefectType.OfYolo(Det(DefectType.Crack, 0, 0, 1, 1)));
        // Class ids are looked up per model type; 13 on AlisModuleDetectBack and 0 on
        // TrayTemplateInfo give Unknown.
        Assert.Same(DefectType.Dot, DefectType.OfClassId(AiModelType.AlisSingleDetectFront, 2));
        Assert.Same(DefectType.Coating, DefectType.OfClassId(AiModelType.AlisModuleDetectFront, 12));
        Assert.Same(DefectType.Empty, DefectType.OfClassId(AiModelType.CircleCutBack, 1));
        Assert.Same(DefectType.Unknown, DefectType.OfClassId(AiModelType.AlisModuleDetectBack, 13));
        Assert.Same(DefectType.Unknown, DefectType.OfClassId(AiModelType.TrayTemplateInfo, 0));

        var pair = Result(Det(DefectType.Circle, 0, 0, 30, 40), Det(DefectType.Circle, 0, 0, 10, 10));
        // Diameters use the average side: (30 + 40) / 2 = 35, and 10 for the square.
        Assert.Equal([35, 10], pair.GetDiameters());
        Assert.Equal([new Rectangle(0, 0, 30, 40), new Rectangle(0, 0, 10, 10)], pair.GetRectangles());
    }

    [Fact]
    public void Label_files_and_summaries()
    {
        var size = new Size(1000, 800);
        var scratches = new List<Defect>
        {
            Det(DefectType.Scratch, 100, 200, 50, 40, 0.8f).ToDefect(size),
            Det(DefectType.Scratch, 300, 400, 10, 10, 0.9f).ToDefect(size),
            Det(DefectType.Dot, 0, 0, 10, 10, 0.5f).ToDefect(size)
        };
        var result = scratches.ToYoloDetections().ToYoloResult(size, new SpeedResult(TimeSpan.FromMilliseconds(1.5), TimeSpan.Zero, TimeSpan.Zero));
        var dir = Directory.CreateTempSubdirectory("labels-").FullName;
        // The label file goes next to the image path with a .txt extension, and that path is
        // returned.
        var path = result.Save(Path.Combine(dir, "img01.png"));
        Assert.Equal(Path.Combine(dir, "img01.txt"), path);
        // Each line holds class id, center x, center y, width and height as fractions of 1000 ×
        // 800, then the confidence. For example, the box at (100, 200) sized 50 × 40 gives 125 /
        // 1000, 220 / 800, 0.05, 0.05.
        Assert.Equal(["8 0.125000 0.275000 0.050000 0.050000 0.8000", "8 0.305000 0.506250 0.010000 0.012500 0.9000",
            "2 0.005000 0.006250 0.010000 0.012500 0.5000"], File.ReadAllLines(path));
        Directory.Delete(dir, true);

        var summary = result.ToSummaryString();
        Assert.Contains("数量=3", summary);
        Assert.Contains("尺寸=1000x800", summary);
        // Each type gets its count and mean confidence, (0.8 + 0.9) / 2 = 85 % for Scratch; the
        // pattern allows for culture-specific number formats.
        Assert.Matches(@"Scratch×2\(85[.,]?0?\s?%\), Dot×1\(50[.,]?0?\s?%\)", summary);
        Assert.Contains("预处理时长=1.5ms", summary);
        Assert.Contains("检测=无检测结果", Result().ToSummaryString());
    }

    [Fact]
    public void Detections_are_marked_on_the_image()
    {
        const int width = 300, height = 300;
        var gray = Enumerable.Repeat((byte)100, width * height).ToArray();
        var box = Det(DefectType.Scratch, 20, 150, 160, 60, 0.9f);
        var circle = Det(DefectType.Circle, 220, 40, 60, 60, 0.95f);
        var result = Result(box, circle);

        // Both calls draw on the same gray 100 buffer; the second passes false for both trailing
        // flags and serves as the unlabeled reference.
        using var marked = YoloMarkingUtils.MarkDetections(gray, PixelType.Mono8, width, height, result);
        using var unlabeled = YoloMarkingUtils.MarkDetections(gray, PixelType.Mono8, width, height, result, false, false);

        var orange = Color.Orange.ToPixel<Rgb24>();
        // The Scratch box is outlined in orange: its bottom edge is at y 150 + 60 = 210 and its
        // left edge at x 20.
        Assert.Equal(orange, marked[100, 210]); // bottom edge of the box
        Assert.Equal(orange, marked[20, 200]); // left edge
        // The Circle detection is drawn in green, with its right edge at x 280, and its inside
        // stays gray.
        Assert.Equal(Color.Green.ToPixel<Rgb24>(), marked[280, 70]); // right of the circle
        Assert.Equal(new Rgb24(100, 100, 100), marked[250, 70]); // inside the circle
        Assert.Equal(new Rgb24(100, 100, 100), marked[10, 290]); // far from every box

        // The label sits above the box: darkened backing and text, absent without labels.
        Assert.Equal(new Rgb24(100, 100, 100), unlabeled[60, 135]);
        // Comparing the two images over the 50 rows above the box counts the label pixels; more
        // than 1000 of them differ.
        var changed = 0;
        for (var y = 100; y < 150; y++)
        for (var x = 20; x < 180; x++)
            if (!marked[x, y].Equals(unlabeled[x, y])) changed++;
        Assert.True(changed > 1000, $"label pixels: {changed}");
        var text = 0; // light marker colours get black text on the darkened backing
        for (var y = 100; y < 148; y++)
        for (var x = 20; x < 180; x++)
            if (marked[x, y].R < 20) text++;
        Assert.True(text > 30, $"text pixels: {text}");
    }

    [Fact]
    public void Standard_circles_and_grids_are_found()
    {
        var circles = Enumerable.Range(0, 12).Select(i => Det(DefectType.Circle, i * 50, 0, 40, 40)).ToList();
        var withOutlier = Result([.. circles, Det(DefectType.Circle, 0, 300, 200, 200)]);
        // The 200-wide box is an outlier among twelve 40-wide ones, so filtering drops it and the
        // average diameter stays 40.
        Assert.Equal(12, CircleDetectUtils.FilterStandardCircle(withOutlier).Count);
        Assert.Equal(40, CircleDetectUtils.CalculateAverageDiameter(withOutlier));
        // Centers come from the box: (0, 0) sized 40 gives (20, 20).
        Assert.Equal(new Point(20, 20), CircleDetectUtils.GetCenterPoints(withOutlier)[0]);
        Assert.Empty(CircleDetectUtils.FilterStandardCircle(Result()));
        // The values 10, 30, 10, 10 have mean 15, and only 30 lies beyond one standard deviation;
        // a set with no spread has no outliers.
        Assert.Equal([1], DetectionUtils.GetOutlierIndicesBySigma([10, 30, 10, 10], 1));
        Assert.Empty(DetectionUtils.GetOutlierIndicesBySigma([5, 5, 5]));

        var square = Det(DefectType.Circle, 0, 0, 100, 80);
        // A 100 × 80 box passes as square and 100 × 79 does not, so the cut lies between side
        // ratios 0.79 and 0.8.
        Assert.Equal([square], CircleDetectUtils.FilterSquare(Result(square, Det(DefectType.Circle, 0, 0, 100, 79))));
        var centred = Det(DefectType.Circle, 480, 380, 40, 40);
        // The image center is (500, 400). The centred box sits exactly on it, while the other
        // box's center (420, 400) is 80 away, beyond the 50 limit.
        Assert.Same(centred, CircleDetectUtils.FindCenteredDetection(Result(Det(DefectType.Circle, 400, 380, 40, 40), centred), 50));
        Assert.Null(CircleDetectUtils.FindCenteredDetection(Result(Det(DefectType.Circle, 0, 0, 40, 40)), 50));

        var grid = new List<Point>();
        for (var row = 0; row < 4; row++)
        for (var col = 0; col < 5; col++)
            grid.Add(new Point(col * 10 + row % 2, row * 10 + col % 2));
        Assert.Equal((4, 5), PointGridCalculator.ComputeGridLayoutRowFirst(grid, 10, 0.3));
        Assert.Equal((4, 5), PointGridCalculator.ComputeGridLayoutColumnFirst(grid, 10, 0.3));
        Assert.Equal((0, 0), PointGridCalculator.ComputeGridLayoutRowFirst([], 10, 0.3));

        using var src = new Mat(1000, 1000, MatType.CV_8UC3, Scalar.Black);
        Cv2.Circle(src, new OpenCvSharp.Point(400, 600), 300, Scalar.White, -1);
        // The output is a 64 × 64 one-channel Mat with a white center. Its left-middle pixel is
        // bright although the matching point of the whole source frame is black, so the output is
        // not a plain resize of the frame. Its corner stays dark.
        using var normalized = NormalizeUtils.NormalizeCpu(src, 64)!;
        Assert.Equal((64, 64, 1), (normalized.Width, normalized.Height, normalized.Channels()));
        Assert.Equal(255, normalized.At<byte>(32, 32));
        Assert.InRange(normalized.At<byte>(1, 1), 0, 60);
        Assert.InRange(normalized.At<byte>(32, 1), 200, 255);
    }

    [Fact]
    public void Inspection_results_are_judged_and_kept()
    {
        var front = new InspectionResult(2, "T9", 4, SurfaceType.Front, Result(Det(DefectType.Dot, 1, 1, 5, 5)), TimeSpan.FromMilliseconds(10));
        // One Dot on the only recorded side makes the result NG, and it is not complete until the
        // second side is appended.
        Assert.Same(InspectStatus.Ng, front.Status);
        Assert.False(front.IsCompleted);
        Assert.Same(InspectStatus.Ok, new InspectionResult(2, "T9", 5, SurfaceType.Front, Result(), TimeSpan.Zero).Status);
        // A null detection result gives Unknown, while an empty one gives Ok.
        Assert.Same(InspectStatus.Unknown, new InspectionResult(2, "T9", 5, SurfaceType.Front, null, TimeSpan.Zero).Status);
        // Detections of type Empty are not counted as defects and set the status to Empty.
        var empty = new InspectionResult(2, "T9", 6, SurfaceType.Front, Result(Det(DefectType.Empty, 0, 0, 9, 9)), TimeSpan.Zero);
        Assert.Equal((InspectStatus.Empty, 0), (empty.Status, empty.Count));

        front.AppendSecondSide(Result(Det(DefectType.Crack, 2, 2, 5, 5), Det(DefectType.Stain, 3, 3, 5, 5)), SurfaceType.Back, TimeSpan.FromMilliseconds(5));
        Assert.True(front.IsCompleted);
        Assert.Equal((1, 2, 3), (front.FrontDefects.Count, front.BackDefects.Count, front.Count));
        // TotalCost adds each side's given time and each result's three timings: 10 + 5 + 2 × (1 +
        // 2 + 3) = 27 ms.
        Assert.Equal(TimeSpan.FromMilliseconds(15 + 2 * 6), front.TotalCost);
        var clean = new InspectionResult(2, "T9", 7, SurfaceType.Front, Result(), TimeSpan.Zero);
        clean.AppendSecondSide(Result(Det(DefectType.Empty, 0, 0, 9, 9)), SurfaceType.Back, TimeSpan.Zero);
        Assert.Same(InspectStatus.Empty, clean.Status);

        // Clone copies the defect lists, so clearing the copy's back defects leaves the original's
        // two.
        var copy = front.Clone();
        copy.BackDefects.Clear();
        Assert.Equal(2, front.BackDefects.Count);
        Assert.Equal((front.Id, InspectStatus.Ng), (copy.Id, copy.Status));
        copy.Status = InspectStatus.Marked;
        Assert.Same(InspectStatus.Marked, copy.Status);

        var path = Path.Combine(Path.GetTempPath(), $"result-{Guid.NewGuid():N}.json");
        // The JSON is indented and writes the status as the text NG.
        front.Save(path);
        var saved = File.ReadAllText(path);
        Assert.Contains("\"TrayId\": \"T9\"", saved);
        Assert.Contains("\"Status\": \"NG\"", saved);
        File.Delete(path);

        var tray = new TrayInspectionResult(3, "TR");
        tray.AppendResult(Result(), 3, "TR", 0, SurfaceType.Front, TimeSpan.Zero);
        tray.AppendResult(Result(), 3, "TR", 1, SurfaceType.Front, TimeSpan.Zero);
        // For a count of 2, positions 0 and 1 must both have a front and a back; here the backs
        // are still missing.
        Assert.False(tray.IsCompleted(2));
        tray.AppendResult(Result(), 3, "TR", 0, SurfaceType.Back, TimeSpan.Zero);
        // A different tray id is still accepted for position 1, and its Dot makes that position
        // NG.
        tray.AppendResult(Result(Det(DefectType.Dot, 0, 0, 2, 2)), 3, "other", 1, SurfaceType.Back, TimeSpan.Zero);
        Assert.True(tray.IsCompleted(2));
        Assert.False(tray.IsCompleted(3));
        Assert.Same(InspectStatus.Ng, tray[1].Status);
        // Appending while enumerating does not throw; the loop runs once per entry present at its
        // start, which leaves 4 entries.
        foreach (var _ in tray)
            tray.AppendResult(Result(), 3, "TR", tray.Count, SurfaceType.Front, TimeSpan.Zero);
        Assert.Equal(4, tray.Count);
        // Clone also copies the entries' defect lists, so the original keeps its back defect.
        var trayCopy = tray.Clone();
        trayCopy[1].BackDefects.Clear();
        Assert.Single(tray[1].BackDefects);

        var cache = new InspectionResultCache();
        // Reset creates an entry per id with a new 32-character tray id, and results must carry
        // that id to be found.
        cache.Reset([1, 2]);
        var trayId = cache.GetById(1)!.TrayId;
        Assert.Equal(32, trayId.Length);
        cache.AppendResult(Result(), 1, trayId, 0, SurfaceType.Front, TimeSpan.Zero);
        Assert.True(cache.Exists(1, trayId, 0));
        // Exists needs the id, tray id and position to match, so a stale tray id is not found.
        Assert.False(cache.Exists(1, "old", 0));
        Assert.False(cache.IsCompleted(1, 1));
        cache.AppendResult(Result(), 1, trayId, 0, SurfaceType.Back, TimeSpan.Zero);
        Assert.True(cache.IsCompleted(1, 1));
        Assert.False(cache.IsAllCompleted(1));
        // Appending for an id outside the cache throws a plain Exception, and IsCompleted throws
        // KeyNotFoundException.
        Assert.Throws<Exception>(() => cache.AppendResult(Result(), 9, "x", 0, SurfaceType.Front, TimeSpan.Zero));
        Assert.Throws<KeyNotFoundException>(() => cache.IsCompleted(9, 1));
        // Resetting again gives id 1 a new tray id, so the earlier results no longer match.
        cache.Reset([1]);
        Assert.False(cache.Exists(1, trayId, 0));
    }

    [Fact]
    public void Production_statistics_are_counted()
    {
        // Update takes a station number, an OK flag, a cost and a time value.
        var stats = new OverviewStatistics(2);
        stats.Update(1, true, 100, 1_800_000);
        stats.Update(1, false, 200, 1_800_000);
        stats.Update(2, true, 300, 3_600_000);
        // Station 3 lies outside the two stations, and its update is left out of every total.
        stats.Update(3, true, 999, 9_999_999);
        // Two OK and one NG with costs 100, 200 and 300 give a total of 600 and an average of 200.
        Assert.Equal((2, 1, 3, 600L), (stats.OkCount, stats.NgCount, stats.TotalCount, stats.TotalCost));
        Assert.Equal(200, stats.AverageCost);
        // Overall Yield is a percentage, 2 / 3 × 100, while a station's Yield is a fraction, 0.5
        // for station 1.
        Assert.Equal(200.0 / 3, stats.Yield, 6);
        // Three pieces with the latest time value 3 600 000 give a UPH of 3; as milliseconds that
        // value is one hour.
        Assert.Equal(3, stats.Uph, 6);
        Assert.Equal((2, 150.0, 0.5), (stats[1].TotalCount, stats[1].AverageCost, stats[1].Yield));

        stats.SetCameraState(1, SystemState.Running);
        stats.SetInkState(2, SystemState.Error);
        stats.SetWorkstationState(1, SystemState.Paused);
        Assert.Equal((SystemState.Running, SystemState.Error, SystemState.Paused), (stats[1].CameraState, stats[2].InkState, stats[1].WorkstationState));

        // Resetting station 2 clears only that station, so station 1's two pieces remain.
        stats.Reset(2);
        Assert.Equal(2, stats.TotalCount);
        // A full Reset clears counts, UPH and yield but keeps the recorded device states.
        stats.Reset();
        Assert.Equal((0, 0.0, 0.0), (stats.TotalCount, stats.Uph, stats.Yield));
        Assert.Same(SystemState.Running, stats[1].CameraState);
    }
}
