/*
 * Maps the camera SDK's integer return codes to named instances. Each instance carries a symbolic
 * code, a description and the numeric value, held through the BaseEnum base. ToResult turns a raw
 * return value into a Result<T>: 0 means success, and any other value is looked up among the
 * declared instances to supply the failure description. ToErrorMessage uses the same lookup to
 * return only the description. The codes are laid out in hex ranges: 0x800000xx general,
 * 0x800001xx grab and GenICam, 0x800002xx network and device command, 0x800003xx device and USB,
 * 0x800004xx file and upgrade.
 */
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Model.Common;
namespace Torbelio.Baselib.Enums.Hik;

public class HikReturnCode : BaseEnum
{
    /// <summary>
    /// Hands the symbolic name, the description and the integer value to BaseEnum unchanged. Each
    /// public static readonly field below is one instance made through this constructor.
    /// </summary>
    public HikReturnCode(string code, string desc, int value) : base(code, desc, value)
    {
    }

    /// <summary>
    /// Callers pass the SDK's raw return value together with any data the call produced. The result
    /// is Success(data) for 0; otherwise it is Fail with the same value, the matched description
    /// and the data.
    /// </summary>
    public static Result<T> ToResult<T>(int value, T? data)
    {
        // Compared with Ok.Value, which is 0. Static field initializers finish before any static
        // method of the type runs, so Ok is already set here.
        if (value == Ok.Value)
            return Result<T>.Success(data);
        // Finds the declared instance whose Value equals value; the ?. on the next line handles a
        // null result.
        var error = OfValue<HikReturnCode>(value);
        // The raw value and the data go into the failure unchanged, and the message is null when
        // nothing matches. For example, a return of -2147483641 (0x80000007, NoData's value)
        // yields Fail(-2147483641, NoData's description, data) when the lookup matches NoData.
        return Result<T>.Fail(value, error?.Desc, data);
    }

    /// <summary>
    /// Returns just the description for a return value, using the same lookup as ToResult. It has
    /// no special case for 0.
    /// </summary>
    public static string ToErrorMessage(int value)
    {
        var error = OfValue<HikReturnCode>(value);
        // The ! only suppresses the nullable warning. When no instance matches, null is still
        // returned, so callers that format or log this string need to allow for it.
        return error?.Desc!;
    }

    /// <summary>
    /// Written as a negative decimal literal, so it needs no cast. It is declared before Ok, and
    /// static initializers run in source order, but the fields do not depend on one another.
    /// </summary>
    public static readonly HikReturnCode InvalidParameter = new("MV_E_INVALID_PARAMETER", "参数无效", -2147467254);

    /// <summary>
    /// The single success value; ToResult tests equality with this instance's Value.
    /// </summary>
    public static readonly HikReturnCode Ok = new("MV_OK", "成功，无错误", 0);
    /// <summary>
    /// Hex literals from 0x80000000 up exceed int.MaxValue. The cast to int must therefore be
    /// unchecked, which reinterprets the bits as a negative number instead of failing to compile.
    /// For example, 0x80000005 becomes -2147483643, and 0x80000000 becomes int.MinValue.
    /// </summary>
    public static readonly HikReturnCode Unknown = new("MV_E_UNKNOWN", "未知错误", unchecked((int)0x80000005));
    public static readonly HikReturnCode Handle = new("MV_E_HANDLE", "错误或无效的句柄", unchecked((int)0x80000000));
    public static readonly HikReturnCode Support = new("MV_E_SUPPORT", "不支持的功能", unchecked((int)0x80000001));
    public static readonly HikReturnCode BufOver = new("MV_E_BUFOVER", "缓存已满", unchecked((int)0x80000002));
    public static readonly HikReturnCode CallOrder = new("MV_E_CALLORDER", "函数调用顺序错误", unchecked((int)0x80000003));
    public static readonly HikReturnCode Parameter = new("MV_E_PARAMETER", "错误的参数", unchecked((int)0x80000004));
    public static readonly HikReturnCode Resource = new("MV_E_RESOURCE", "资源申请失败", unchecked((int)0x80000006));
    public static readonly HikReturnCode NoData = new("MV_E_NODATA", "无数据", unchecked((int)0x80000007));
    public static readonly HikReturnCode Precondition = new("MV_E_PRECONDITION", "前置条件有误或环境异常", unchecked((int)0x80000008));
    public static readonly HikReturnCode Version = new("MV_E_VERSION", "版本不匹配", unchecked((int)0x80000009));
    public static readonly HikReturnCode NoEnoughBuf = new("MV_E_NOENOUGH_BUF", "传入的内存空间不足", unchecked((int)0x8000000A));
    public static readonly HikReturnCode AbnormalImage = new("MV_E_ABNORMAL_IMAGE", "异常图像，可能是丢包导致图像不完整", unchecked((int)0x8000000B));
    public static readonly HikReturnCode LoadLibrary = new("MV_E_LOAD_LIBRARY", "动态导入DLL失败", unchecked((int)0x8000000C));
    public static readonly HikReturnCode NoOutBuf = new("MV_E_NOOUTBUF", "没有可输出的缓存<", unchecked((int)0x8000000D));
    public static readonly HikReturnCode Encrypt = new("MV_E_ENCRYPT", "加密错误", unchecked((int)0x8000000E));
    public static readonly HikReturnCode OpenFile = new("MV_E_OPENFILE", "打开文件出现错误", unchecked((int)0x8000000F));

    /// <summary>
    /// Grab errors take 0x80000101 to 0x80000106, each cast unchecked in the same way.
    /// </summary>
    public static readonly HikReturnCode GrabTimeout = new("MV_E_GRAB_TIMEOUT", "采集超时", unchecked((int)0x80000101));
    public static readonly HikReturnCode GrabAborted = new("MV_E_GRAB_ABORTED", "采集中止", unchecked((int)0x80000102));
    public static readonly HikReturnCode GrabFrameLost = new("MV_E_GRAB_FRAME_LOST", "丢帧", unchecked((int)0x80000103));
    public static readonly HikReturnCode GrabBuffer = new("MV_E_GRAB_BUFFER", "Buffer 错误", unchecked((int)0x80000104));
    public static readonly HikReturnCode GrabDisconnected = new("MV_E_GRAB_DISCONNECTED", "采集时设备断开", unchecked((int)0x80000105));
    public static readonly HikReturnCode GrabInvalidImage = new("MV_E_GRAB_INVALID_IMAGE", "无效的图像数据", unchecked((int)0x80000106));

    /// <summary>
    /// Network transport errors run from 0x80000201 to 0x80000204.
    /// </summary>
    public static readonly HikReturnCode NetDisconnected = new("MV_E_NET_DISCONNECTED", "设备断开连接", unchecked((int)0x80000201));
    public static readonly HikReturnCode NetSend = new("MV_E_NET_SEND", "网络发送错误", unchecked((int)0x80000202));
    public static readonly HikReturnCode NetRecv = new("MV_E_NET_RECV", "网络接收错误", unchecked((int)0x80000203));
    public static readonly HikReturnCode NetTimeout = new("MV_E_NET_TIMEOUT", "网络超时", unchecked((int)0x80000204));

    /// <summary>
    /// Device errors run from 0x80000301 to 0x80000303.
    /// </summary>
    public static readonly HikReturnCode DevDisconnect = new("MV_E_DEV_DISCONNECT", "设备断开", unchecked((int)0x80000301));
    public static readonly HikReturnCode DevProperty = new("MV_E_DEV_PROPERTY", "设备属性错误", unchecked((int)0x80000302));
    public static readonly HikReturnCode DevTimeout = new("MV_E_DEV_TIMEOUT", "设备通信超时", unchecked((int)0x80000303));

    /// <summary>
    /// File errors run from 0x80000401 to 0x80000404.
    /// </summary>
    public static readonly HikReturnCode FileGen = new("MV_E_FILE_GEN", "文件生成错误", unchecked((int)0x80000401));
    public static readonly HikReturnCode FileUnsupported = new("MV_E_FILE_UNSUPPORTED", "文件格式不支持", unchecked((int)0x80000402));
    public static readonly HikReturnCode FileAccess = new("MV_E_FILE_ACCESS", "文件访问错误", unchecked((int)0x80000403));
    public static readonly HikReturnCode FileWrite = new("MV_E_FILE_WRITE", "文件写入错误", unchecked((int)0x80000404));

    /// <summary>
    /// GenICam errors span 0x80000100 to 0x80000108, with GcUnknow at the top of the block,
    /// 0x800001FF.
    /// </summary>
    public static readonly HikReturnCode GcGeneric = new("MV_E_GC_GENERIC", "GenICam通用错误", unchecked((int)0x80000100));
    public static readonly HikReturnCode GcArgument = new("MV_E_GC_ARGUMENT", "GenICam参数非法", unchecked((int)0x80000101));
    public static readonly HikReturnCode GcRange = new("MV_E_GC_RANGE", "GenICam值超出范围", unchecked((int)0x80000102));
    public static readonly HikReturnCode GcProperty = new("MV_E_GC_PROPERTY", "GenICam属性错误", unchecked((int)0x80000103));
    public static readonly HikReturnCode GcRuntime = new("MV_E_GC_RUNTIME", "GenICam运行环境有问题", unchecked((int)0x80000104));
    public static readonly HikReturnCode GcLogical = new("MV_E_GC_LOGICAL", "GenICam逻辑错误", unchecked((int)0x80000105));
    public static readonly HikReturnCode GcAccess = new("MV_E_GC_ACCESS", "GenICam节点访问条件有误", unchecked((int)0x80000106));
    public static readonly HikReturnCode GcTimeout = new("MV_E_GC_TIMEOUT", "GenICam操作超时", unchecked((int)0x80000107));
    public static readonly HikReturnCode GcDynamicCast = new("MV_E_GC_DYNAMICCAST", "GenICam转换异常", unchecked((int)0x80000108));
    public static readonly HikReturnCode GcUnknow = new("MV_E_GC_UNKNOW", "GenICam未知错误", unchecked((int)0x800001FF));

    /// <summary>
    /// Device command errors run from 0x80000200 to 0x80000206.
    /// </summary>
    public static readonly HikReturnCode NotImplemented = new("MV_E_NOT_IMPLEMENTED", "命令不被设备支持", unchecked((int)0x80000200));
    public static readonly HikReturnCode InvalidAddress = new("MV_E_INVALID_ADDRESS", "访问的目标地址不存在", unchecked((int)0x80000201));
    public static readonly HikReturnCode WriteProtect = new("MV_E_WRITE_PROTECT", "目标地址不可写", unchecked((int)0x80000202));
    public static readonly HikReturnCode AccessDenied = new("MV_E_ACCESS_DENIED", "设备无访问权限", unchecked((int)0x80000203));
    public static readonly HikReturnCode Busy = new("MV_E_BUSY", "设备忙或网络断开", unchecked((int)0x80000204));
    public static readonly HikReturnCode Packet = new("MV_E_PACKET", "网络包数据错误", unchecked((int)0x80000205));
    public static readonly HikReturnCode Neter = new("MV_E_NETER", "网络相关错误", unchecked((int)0x80000206));

    public static readonly HikReturnCode SupportModifyDeviceIp = new("MV_E_SUPPORT_MODIFY_DEVICE_IP", "固定IP模式下不支持修改设备IP", unchecked((int)0x8000020E));

    public static readonly HikReturnCode KeyVerification = new("MV_E_KEY_VERIFICATION", "秘钥校验错误", unchecked((int)0x8000020F));
    public static readonly HikReturnCode IpConflict = new("MV_E_IP_CONFLICT", "设备IP冲突", unchecked((int)0x80000221));

    /// <summary>
    /// USB errors run from 0x80000300 to 0x80000305, with UsbUnknow at 0x800003FF closing the
    /// block.
    /// </summary>
    public static readonly HikReturnCode UsbRead = new("MV_E_USB_READ", "USB读错误", unchecked((int)0x80000300));
    public static readonly HikReturnCode UsbWrite = new("MV_E_USB_WRITE", "USB写错误", unchecked((int)0x80000301));
    public static readonly HikReturnCode UsbDevice = new("MV_E_USB_DEVICE", "USB设备异常", unchecked((int)0x80000302));
    public static readonly HikReturnCode UsbGenICam = new("MV_E_USB_GENICAM", "USB GenICam错误", unchecked((int)0x80000303));
    public static readonly HikReturnCode UsbBandwidth = new("MV_E_USB_BANDWIDTH", "USB带宽不足", unchecked((int)0x80000304));
    public static readonly HikReturnCode UsbDriver = new("MV_E_USB_DRIVER", "USB驱动不匹配或未安装", unchecked((int)0x80000305));
    public static readonly HikReturnCode UsbUnknow = new("MV_E_USB_UNKNOW", "USB未知错误", unchecked((int)0x800003FF));

    /// <summary>
    /// Upgrade errors run from 0x80000400 to 0x80000403, with UpgUnknow at 0x800004FF.
    /// </summary>
    public static readonly HikReturnCode UpgFileMismatch = new("MV_E_UPG_FILE_MISMATCH", "升级固件不匹配", unchecked((int)0x80000400));
    public static readonly HikReturnCode UpgLanguageMismatch = new("MV_E_UPG_LANGUSGE_MISMATCH", "升级固件语言不匹配", unchecked((int)0x80000401));
    public static readonly HikReturnCode UpgConflict = new("MV_E_UPG_CONFLICT", "升级冲突（设备正在升级）", unchecked((int)0x80000402));
    public static readonly HikReturnCode UpgInnerErr = new("MV_E_UPG_INNER_ERR", "升级时设备内部错误", unchecked((int)0x80000403));
    public static readonly HikReturnCode UpgUnknow = new("MV_E_UPG_UNKNOW", "升级未知错误", unchecked((int)0x800004FF));
}
