/*
 * Lists devices per transport layer, finds one by serial number, and checks whether a device
 * allows a given access mode.
 */
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.Devices;

namespace Torbelio.Baselib.Model.Camera;

public interface ICameraEnumerator
{
    List<IBaseDeviceInfo> EnumDevices(TransportLayerType layerType);

    IBaseDeviceInfo FindDevice(TransportLayerType layerType, string serialNumber);

    bool IsDeviceAccessible(IBaseDeviceInfo deviceInfo, CameraAccessMode accessMode);
}
