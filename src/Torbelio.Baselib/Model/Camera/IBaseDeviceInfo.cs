namespace Torbelio.Baselib.Model.Camera;

/// <summary>
/// 枚举到的设备信息，由调用方的相机驱动实现
/// </summary>
public interface IBaseDeviceInfo
{
}
