/*
 * Defines interface-type flags as distinct single bits (1, 2, 4, 8, 16, 32). Several can therefore
 * be combined with bitwise OR and tested with AND.
 */
namespace Torbelio.Baselib.Const.Hik;

public class InterfaceConst
{
    public const int MV_GIGE_INTERFACE = 0x00000001;
    public const int MV_USB_INTERFACE = 0x00000002;
    public const int MV_CAMERALINK_INTERFACE = 0x00000004;
    public const int MV_CXP_INTERFACE = 0x00000008;
    public const int MV_XOF_INTERFACE = 0x00000010;
    public const int MV_VIR_INTERFACE = 0x00000020;
}
