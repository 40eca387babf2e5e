/*
 * Names camera brands as BaseEnum instances. Valid offers only Hikrobot, Daheng and Basler, and
 * OfCode resolves a code through the base lookup but folds the neutral Gev brand into Hikrobot.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class CameraBrand(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 所有有效的相机品牌
    /// </summary>
    public static IReadOnlyList<CameraBrand> Valid =>
    [
        Hikrobot,
        Daheng,
        Basler
    ];

    /// <summary>
    /// 通过代码获取相机品牌枚举。
    /// </summary>
    public static new CameraBrand OfCode(string code)
    {
        // The lookup is handed to the generic base method with the code string unchanged, so that
        // method decides how unknown codes are handled.
        var brand = BaseEnum.OfCode<CameraBrand>(code);
        // Gev is remapped so callers see one brand for both codes: OfCode("Gev") returns Hikrobot,
        // while OfCode("Basler") returns Basler unchanged.
        return brand == Gev ? Hikrobot : brand;
    }
    #region 静态实例
    public static readonly CameraBrand Basler = new("Basler", "巴斯勒");
    public static readonly CameraBrand Daheng = new("Daheng", "大恒");
    public static readonly CameraBrand Hikrobot = new("Hikrobot", "海康");
    /// <summary>
    /// Gev remains a distinct instance that can be referenced directly, but OfCode maps it to
    /// Hikrobot.
    /// </summary>
    public static readonly CameraBrand Gev = new("Gev", "海康(中性)");
    public static readonly CameraBrand MindVision = new("MindVision", "迈德威视");
    public static readonly CameraBrand Baumer = new("Baumer", "堡盟");
    public static readonly CameraBrand Teledyne = new("Teledyne", "泰雷达");
    public static readonly CameraBrand Omron = new("Omron", "欧姆龙");
    public static readonly CameraBrand Sony = new("Sony", "索尼");
    public static readonly CameraBrand DaHua = new("DaHua", "大华");
    #endregion
}
