/*
 * One image queued for saving: its category, raw bytes, pixel type and size, plus timestamp,
 * workstation, tray and workpiece position, surface, inspection status, YOLO detection result and
 * camera metadata.
 */
using Compunet.YoloSharp.Data;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Model.Optics;

namespace Torbelio.Baselib.Model.Save;

public sealed class SaveItem
{
    public required SaveCategory Category { get; init; }
    public required byte[] Image { get; init; }
    public required PixelType PixelType { get; init; }
    public required int Width { get; init; }
    public required int Height { get; init; }
    /// <summary>
    /// Computed from Image.Length on each read, not from Width and Height, so it is the size of the
    /// array actually held.
    /// </summary>
    public long Bytes => Image.Length;
    public long Timestamp { get; init; }

    public int WorkstationId { get; init; }
    /// <summary>
    /// TrayId defaults to an empty string rather than null.
    /// </summary>
    public string TrayId { get; init; } = String.Empty;
    public int WorkpieceIndex { get; init; }


    public required SurfaceType SurfaceType { get; init; }


    public InspectStatus Status { get; init; } = InspectStatus.Unknown;


    public YoloResult<Detection> Result { get; init; }


    public CameraMetaData MetaData { get; init; }
}
