using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

/// <summary>
/// Async access to camera feature nodes, with Cache holding the last values read.
/// </summary>
public interface ICameraParameters
{
    /// <summary>
    ///     相机参数缓存
    /// </summary>
    public CameraParameter Cache { get; set; }

    /// <summary>
    ///     初始化相机自增帧计数器。
    /// </summary>
    /// <returns>表示异步操作的任务</returns>
    public Task InitFrameCounterAsync();

    /// <summary>
    ///     重置相机自增帧计数器值为0。
    /// </summary>
    /// <returns>表示异步操作的任务</returns>
    public Task ResetFrameCounterAsync();

    /// <summary>
    ///     读取相机所有参数。
    /// </summary>
    /// <returns>表示异步操作的任务，返回相机参数对象</returns>
    public Task<CameraParameter> ReadAllParametersAsync();

    /// <summary>
    /// Declared here without IDisposable, so callers have to call it explicitly.
    /// </summary>
    public void Dispose();

    /// <summary>
    ///     设置指令型参数。
    /// </summary>
    /// <param name="key">参数名</param>
    public Task SetCommandAsync(string key);

    /// <summary>
    ///     获取指定类型参数值。
    /// </summary>
    /// <typeparam name="T">参数类型</typeparam>
    /// <param name="key">参数键名</param>
    /// <param name="name">相机特性名</param>
    /// <returns>返回参数值</returns>
    public Task<T> GetValueAsync<T>(string key, string name);


    /// <summary>
    ///     设置指定类型参数值
    /// </summary>
    /// <param name="key">参数键名</param>
    /// <param name="name">相机特性名</param>
    /// <param name="value">参数值,若为空，则根据参数类型自动获取值。</param>
    /// <returns>是否成功，若操作失败，则抛出异常</returns>
    public Task<bool> SetValueAsync(string key, object value = null, string name = "");

    /// <summary>
    ///     设置曝光时间参数。
    /// </summary>
    /// <param name="exposureTime">曝光时间（单位：微秒）</param>
    public Task SetExposureTimeAsync(long exposureTime);

    /// <summary>
    ///     设置增益参数。
    /// </summary>
    /// <param name="gain">增益值（单位：dB）</param>
    public Task SetGainAsync(double gain);

    /// <summary>
    ///     设置触发极性参数。
    /// </summary>
    /// <param name="polarity">触发极性</param>
    public Task SetTriggerPolarityAsync(TriggerPolarity polarity);

    /// <summary>
    ///     设置触发滤波器参数。
    /// </summary>
    /// <param name="filter">滤波器延时</param>
    public Task SetTriggerFilterAsync(int filter);

    /// <summary>
    ///     设置触发延迟参数。
    /// </summary>
    /// <param name="delay">延时</param>
    public Task SetTriggerDelayAsync(int delay);

    /// <summary>
    ///     设置采集模式参数。
    /// </summary>
    /// <param name="mode">采集模式枚举值</param>
    public Task SetAcquisitionModeAsync(AcquisitionMode mode);

    /// <summary>
    ///     设置像素类型参数。
    /// </summary>
    /// <param name="type">像素类型枚举值</param>
    public Task SetPixelTypeAsync(PixelType type);

    /// <summary>
    ///     设置曝光自动模式参数。
    /// </summary>
    /// <param name="mode">曝光自动模式枚举值</param>
    public Task SetExposureAutoModeAsync(ExposureAutoMode mode);

    /// <summary>
    ///     设置触发模式参数。
    /// </summary>
    /// <param name="mode">触发模式枚举值</param>
    public Task SetTriggerModeAsync(TriggerMode mode);

    /// <summary>
    ///     设置触发源参数。
    /// </summary>
    /// <param name="source">触发源枚举值</param>
    public Task SetTriggerSourceAsync(TriggerSource source);

    /// <summary>
    ///     设置帧率启用参数。
    /// </summary>
    /// <param name="enable">是否启用</param>
    public Task SetAcquisitionFrameRateEnableAsync(bool enable);

    /// <summary>
    ///     设置帧率参数。
    /// </summary>
    /// <param name="frameRate">帧率值</param>
    public Task SetAcquisitionFrameRateAsync(double frameRate);

    /// <summary>
    ///     设置包大小参数。
    /// </summary>
    /// <param name="size">包大小（单位：字节）</param>
    public Task SetPacketSizeAsync(int size);

    /// <summary>
    ///     设置心跳超时时间参数。
    /// </summary>
    /// <param name="timeout">心跳超时时间（单位：毫秒）</param>
    public Task SetHeartbeatTimeoutAsync(int timeout);

    /// <summary>
    ///     触发软件同步触发
    /// </summary>
    public Task TriggerSoftwareAsync();

    /// <summary>
    /// Stops acquisition on the device. Some parameters can only be written while acquisition is
    /// stopped.
    /// </summary>
    public Task SetAcquisitionStopAsync();
    /// <summary>
    /// Starts acquisition on the device again.
    /// </summary>
    public Task SetAcquisitionStartAsync();

    /// <summary>
    ///     获取曝光时间。
    /// </summary>
    /// <returns>曝光时间（单位：微秒）</returns>
    public Task<long> GetExposureTimeAsync();

    /// <summary>
    ///     获取增益值。
    /// </summary>
    /// <returns>增益值（单位：dB）</returns>
    public Task<double> GetGainAsync();

    /// <summary>
    ///     获取触发极性。
    /// </summary>
    /// <returns>触发极性枚举值</returns>
    public Task<TriggerPolarity> GetTriggerPolarityAsync();

    /// <summary>
    ///     获取触发滤波器值。
    /// </summary>
    /// <returns>滤波器值</returns>
    public Task<int> GetTriggerFilterAsync();

    /// <summary>
    ///     获取触发延时。
    /// </summary>
    /// <returns>触发延时</returns>
    public Task<int> GetTriggerDelayAsync();

    /// <summary>
    ///     获取采集模式。
    /// </summary>
    /// <returns>采集模式枚举值</returns>
    public Task<AcquisitionMode> GetAcquisitionModeAsync();

    /// <summary>
    ///     获取像素格式。
    /// </summary>
    /// <returns>像素格式枚举值</returns>
    public Task<PixelType> GetPixelTypeAsync();

    /// <summary>
    ///     获取触发模式。
    /// </summary>
    /// <returns>触发模式枚举值</returns>
    public Task<TriggerMode> GetTriggerModeAsync();

    /// <summary>
    ///     获取触发源。
    /// </summary>
    /// <returns>触发源枚举值</returns>
    public Task<TriggerSource> GetTriggerSourceAsync();

    /// <summary>
    ///     获取帧率启用状态。
    /// </summary>
    /// <returns>帧率启用状态（true: 启用, false: 禁用）</returns>
    public Task<bool> GetAcquisitionFrameRateEnableAsync();

    /// <summary>
    ///     获取帧率。
    /// </summary>
    /// <returns>帧率值（单位：fps）</returns>
    public Task<double> GetAcquisitionFrameRateAsync();

    /// <summary>
    ///     获取图像信噪比。
    /// </summary>
    /// <returns>图像信噪比（单位：dB）</returns>
    public Task<double> GetSnrAsync();

    /// <summary>
    ///     获取曝光自动模式。
    /// </summary>
    /// <returns>曝光自动模式枚举值</returns>
    public Task<ExposureAutoMode> GetExposureAutoModeAsync();

    /// <summary>
    ///     获取图像宽度。
    /// </summary>
    /// <returns>图像宽度（单位：像素）</returns>
    public Task<int> GetWidthAsync();

    /// <summary>
    ///     获取图像高度。
    /// </summary>
    /// <returns>图像高度（单位：像素）</returns>
    public Task<int> GetHeightAsync();

    /// <summary>
    ///     获取包大小。
    /// </summary>
    /// <returns>包大小（单位：字节）</returns>
    public Task<int> GetPacketSizeAsync();

    /// <summary>
    ///     等待节点变得可写。
    /// </summary>
    /// <returns>是否成功</returns>
    public Task<bool> WaitNodeWritableAsync(string key, Func<Task<object>> getCurrentValue);
}
