/*
 * Declares camera transport layers as BaseEnum instances, with a Valid subset of them.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class TransportLayerType : BaseEnum
{
    public TransportLayerType(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// Returns GigE, Usb3V and CameraLink only, while Ieee1394, Cxp and Xof are declared but
    /// excluded. Codes are upper-case, as USB3V and CXP show.
    /// </summary>
    public static IReadOnlyList<TransportLayerType> Valid => [
        GigE,
        Usb3V,
        CameraLink,
    ];

    public static readonly TransportLayerType GigE = new("GigE", "千兆网");
    public static readonly TransportLayerType Ieee1394 = new("IEEE1394", "1394-a/b设备");
    public static readonly TransportLayerType Usb3V = new("USB3V", "USB3");
    public static readonly TransportLayerType CameraLink = new("CameraLink", "CameraLink");
    public static readonly TransportLayerType Cxp = new("CXP", "CoaXPress");
    public static readonly TransportLayerType Xof = new("XOF", "X-OF");
}
