/*
 * Carries one camera image with its pixel format and size, typed Snapshot from the Optical source,
 * and flags whether it is a region of interest or the whole image.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Camera;

public class SnapshotMessage : MessageBase, IMessage
{
    public SnapshotMessage(int cameraId, byte[] image, PixelType pixelType, int width, int height, bool isRoi = false)
        : base(MessageType.Snapshot, MessageSource.Optical)
    {
        CameraId = cameraId;
        Image = image;
        PixelType = pixelType;
        Width = width;
        Height = height;
        // TakePhotoTime is local time taken at construction, while Send later sets SentTime in
        // UTC, so the two differ by the time-zone offset as well as by any delay.
        TakePhotoTime = DateTime.Now;
        IsRoi = isRoi;
    }

    /// <summary>
    ///     相机Id
    /// </summary>
    public int CameraId { get; set; }

    /// <summary>
    ///     图像数据
    /// </summary>
    public byte[] Image { get; init; }

    /// <summary>
    ///     图像宽度
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    ///     图像高度
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    ///     图像格式
    /// </summary>
    public PixelType PixelType { get; set; }

    /// <summary>
    ///     是否是ReginOfInterest,如果不是表示全局图
    /// </summary>
    public bool IsRoi { get; set; } = false;

    /// <summary>
    ///     拍摄时间
    /// </summary>
    public DateTime TakePhotoTime { get; set; }
}
