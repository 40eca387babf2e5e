/*
 * Lists stream exception kinds, each a code with a description. Every field registers itself in
 * the base class's lookup list, so FindMemberByStr maps a code string back to that same instance,
 * and callers can compare results by reference.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class StreamExceptType(string code, string desc) : BaseEnum<StreamExceptType>(code, desc)
{
    public static readonly StreamExceptType AbnormalImage = new("AbnormalImage", "异常的图像，该帧被丢弃");
    public static readonly StreamExceptType ListOverflow = new("ListOverflow", "缓存列表溢出，清除最旧的一帧");
    public static readonly StreamExceptType ListEmpty = new("ListEmpty", "缓存列表为空，该帧被丢弃");
    public static readonly StreamExceptType Reconnection = new("Reconnection", "断流恢复");
    public static readonly StreamExceptType Disconnection = new("Disconnection", "断流，恢复失败，取流被中止");
    public static readonly StreamExceptType DeviceException = new("DeviceException", "设备异常，取流被中止");
    public static readonly StreamExceptType PartialImage = new("PartialImage", "行高不足，丢弃残帧");
}
