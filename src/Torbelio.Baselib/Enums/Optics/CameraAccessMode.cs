/*
 * Defines four camera access modes as BaseEnum instances, each pairing a code with a Chinese
 * description.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CameraAccessMode(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的相机访问模式（仅独占/控制）
    /// </summary>
    public static IReadOnlyList<CameraAccessMode> Valid =>
    [
        // 独占模式
        Exclusive,
        // 控制模式
        Control
    ];
    
    #region 静态实例
    public static readonly CameraAccessMode Exclusive = new("Exclusive", "独占模式");
    public static readonly CameraAccessMode Control = new("Control", "控制模式");
    /// <summary>
    /// The two switch-key variants are not in Valid, so code that enumerates Valid only ever offers
    /// Exclusive and Control.
    /// </summary>
    public static readonly CameraAccessMode ExclusiveWithSwitch = new("ExclusiveWithSwitch", "带切换密钥的独占模式");
    public static readonly CameraAccessMode ControlWithSwitch = new("ControlWithSwitch", "带切换密钥的控制模式");
    #endregion
}
