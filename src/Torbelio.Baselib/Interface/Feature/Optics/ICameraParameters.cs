/*
 * Declares the asynchronous contract for reading and writing one camera's parameters. It offers a
 * typed getter and setter for each common feature, plus the generic GetValueAsync, SetValueAsync
 * and SetCommandAsync, which address a feature by its string key. The settable Cache property
 * holds a CameraParameter, the same type that ReadAllParametersAsync returns, so a full read can
 * be kept as a snapshot.
 */
using System;
using System.Threading.Tasks;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.Camera;

namespace Torbelio.Baselib.Interface.Feature.Optics;

public interface ICameraParameters
{
    CameraParameter Cache { get; set; }

    /// <summary>
    /// 初始化相机时调用此方法，只调用一次
    /// </summary>
    Task InitFrameCounterAsync();

    /// <summary>
    /// 相机开采集完成之后再调用此方法
    /// </summary>
    Task ResetFrameCounterAsync();

    /// <summary>
    /// 读取相机所有关键参数（用于 UI 绑定 / ReadParameters）
    /// </summary>
    Task<CameraParameter> ReadAllParametersAsync();

    void Dispose();
    Task SetCommandAsync(string key);
    /// <summary>
    /// The caller picks the return type T and passes a name alongside the key.
    /// </summary>
    Task<T> GetValueAsync<T>(string key, string name);
    /// <summary>
    /// Returns a bool the caller can test. Because value defaults to null and name to an empty
    /// string, a call may pass just the key.
    /// </summary>
    Task<bool> SetValueAsync(string key, object? value = null, string name = "");
    Task SetExposureTimeAsync(long exposureTime);
    Task SetGainAsync(double gain);
    Task SetTriggerPolarityAsync(TriggerPolarity polarity);
    Task SetTriggerFilterAsync(int filter);
    Task SetTriggerDelayAsync(int delay);
    Task SetAcquisitionModeAsync(AcquisitionMode mode);
    Task SetPixelTypeAsync(PixelType type);
    Task SetExposureAutoModeAsync(ExposureAutoMode mode);
    Task SetTriggerModeAsync(TriggerMode mode);
    Task SetTriggerSourceAsync(TriggerSource source);
    Task SetAcquisitionFrameRateEnableAsync(bool enable);
    Task SetAcquisitionFrameRateAsync(double frameRate);
    Task SetPacketSizeAsync(int size);
    Task SetHeartbeatTimeoutAsync(int timeout);
    Task TriggerSoftwareAsync();
    Task SetAcquisitionStopAsync();
    Task SetAcquisitionStartAsync();

    Task<long> GetExposureTimeAsync();
    Task<double> GetGainAsync();
    Task<TriggerPolarity> GetTriggerPolarityAsync();
    Task<int> GetTriggerFilterAsync();
    Task<int> GetTriggerDelayAsync();
    Task<AcquisitionMode> GetAcquisitionModeAsync();
    Task<PixelType> GetPixelTypeAsync();
    Task<TriggerMode> GetTriggerModeAsync();
    Task<TriggerSource> GetTriggerSourceAsync();
    Task<bool> GetAcquisitionFrameRateEnableAsync();
    Task<double> GetAcquisitionFrameRateAsync();
    Task<double> GetSnrAsync();
    Task<ExposureAutoMode> GetExposureAutoModeAsync();
    Task<int> GetWidthAsync();
    Task<int> GetHeightAsync();
    Task<int> GetPacketSizeAsync();
    /// <summary>
    /// Takes the node key and a delegate that reads the node's current value, and reports its
    /// outcome as a bool.
    /// </summary>
    Task<bool> WaitNodeWritableAsync(string key, Func<Task<object>> getCurrentValue);
}
