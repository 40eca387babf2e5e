/*
 * Defines an immutable Optical-source command message that names a camera, the operation to
 * perform, the capture purpose and an exposure time. Every value is fixed at construction because
 * the properties are get-only.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

public class CameraOperationMessage : MessageBase, IMessage
{
    /// <summary>
    /// 相机操作消息
    /// </summary>
    /// <param name="cameraId"></param>
    /// <param name="cameraOperation"></param>
    /// <param name="capturePurpose"></param>
    /// <param name="exposureTime"></param>
    public CameraOperationMessage(int cameraId,CameraOperation cameraOperation, CapturePurpose capturePurpose,long exposureTime=8000) 
    : base(MessageType.CameraOperateCommand,MessageSource.Optical)
    {
        // Values go straight from the arguments to the properties, with no checks on the camera id
        // or the exposure time.
        CameraId = cameraId;
        CapturePurpose = capturePurpose;
        ExposureTime = exposureTime;
        CameraOperation = cameraOperation;
    }
    
    public int CameraId { get; }
    public CameraOperation CameraOperation { get; }
    /// <summary>
    /// 采集用途（示教 或者是检测）
    /// </summary>
    public CapturePurpose CapturePurpose { get; }
    
    /// <summary>
    /// 8000 unless the caller passes another value to the constructor.
    /// </summary>
    public long ExposureTime { get; }
}
