/*
 * Declares one camera's lifecycle and control: open and close, apply a recipe or exposure, and
 * grab in browse, hardware- or software-triggered mode. Frames come from GetImageBufferAsync and
 * have a matching FreeImageBufferAsync.
 */
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.RecipeInfo;

namespace Torbelio.Baselib.Model.Camera;

public interface ICamera : IDisposable
{
    int CameraId { get; }

    bool IsReady { get; }

    bool IsGrabbing { get; }

    IUpdateManage UpdateManage { get; }

    CameraAccessMode AccessMode { get; set; }

    Task<bool> OpenAsync();

    Task CloseAsync();

    Task StartBrowse(CapturePurpose capturePurpose);

    Task StartCaptureHard();

    Task StartCaptureSoft();

    Task EventNotificationOn(string eventName);

    Task EventNotificationOff(string eventName);

    Task SetExposureTime(long exposureTime);

    Task TriggerSoftware();

    Task ApplyRecipe(CameraRecipe cameraRecipe);

    Task ResetFrameCounter();

    Task<CameraParameter> ReadAllParameters();

    Task ResetToSafeState();

    void RefreshTrayId(string trayId);

    Task StopGrabbingAsync();

    /// <summary>
    /// The timeout is in milliseconds, per its name; the returned frame is itself disposable.
    /// </summary>
    Task<ICameraFrame> GetImageBufferAsync(int timeoutInMs);

    Task FreeImageBufferAsync(ICameraFrame frame);
}
