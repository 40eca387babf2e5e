using Torbelio.Baselib.Enums.Core;
using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Enums.Inspect;

/// <summary>
/// 缺陷类型
/// <para>特别注意：</para>
/// <para>宏观模型类别ID：单镜片正面、单镜片背面、镜片模组正面、镜片模组背面</para>
/// <para>0 Circle、 1 Empty、2 Dot、 3 Linear、4 Block、5 Bubble、6 Impurity</para>
/// <para>7 Stain、8 Scratch、9 Crack、10 EdgeChip、11 StainBlock、12 Coating</para>
/// <para>托盘模型类别ID如下：正面、背面</para>
/// <para>0 遮挡、1 文字</para>
/// </summary>
public class DefectType(string code, string desc, int value,Color markerColor) : BaseEnum(code, desc, value)
{
    #region   宏观模型类别

    /// <summary>
    /// 未知
    /// </summary>
    public static readonly DefectType Unknown = new("Unknown", "未知", -1, Color.Red);
    
    /// <summary>
    /// 圆形（特别描述）
    ///<para>宏观定义为：宏观模型的圆形特征（检测过滤之用）</para> 
    ///<para>托盘定义为：托盘模型的遮挡类型（圆形遮挡）</para> 
    /// </summary>
    public static readonly DefectType Circle = new("Circle", "圆", 0, Color.Green);

    /// <summary>
    /// 空
    /// </summary>
    public static readonly DefectType Empty = new("Empty", "空位", 1, Color.OrangeRed);

    /// <summary>
    /// 点
    /// </summary>
    public static readonly DefectType Dot = new("Dot", "点", 2, Color.Red);

    /// <summary>
    /// 线
    /// </summary>
    public static readonly DefectType Linear = new("Linear", "线", 3, Color.OrangeRed);

    /// <summary>
    /// 块
    /// </summary>
    public static readonly DefectType Block = new("Block", "块", 4, Color.Magenta);

    /// <summary>
    /// 气泡
    /// </summary>
    public static readonly DefectType Bubble = new("Bubble", "气泡", 5, Color.Blue);

    /// <summary>
    /// 杂质
    /// </summary>
    public static readonly DefectType Impurity = new("Impurity", "杂质", 6, Color.Blue);

    /// <summary>
    /// 污点
    /// </summary>
    public static readonly DefectType Stain = new("Stain", "污点", 7, Color.Blue);

    /// <summary>
    /// 划痕
    /// </summary>
    public static readonly DefectType Scratch = new("Scratch", "划痕", 8, Color.Orange);

    /// <summary>
    /// 裂纹
    /// </summary>
    public static readonly DefectType Crack = new("Crack", "裂纹", 9, Color.Orange);

    /// <summary>
    /// 崩边
    /// </summary>
    public static readonly DefectType EdgeChip = new("EdgeChip", "崩边", 10, Color.Orange);

    /// <summary>
    /// 污渍
    /// </summary>
    public static readonly DefectType StainBlock = new("StainBlock", "污渍", 11, Color.Blue);

    /// <summary>
    /// 涂层
    /// </summary>
    public static readonly DefectType Coating = new("Coating", "涂层", 12, Color.Purple);

    #endregion

    /// <summary>
    /// 标记颜色
    /// </summary>
    public Color MarkerColor { get; } = markerColor;

    /// <summary>
    /// 通过类别ID获取缺陷类型枚举
    /// </summary>
    /// <param name="modelType"></param>
    /// <param name="classId"></param>
    /// <returns></returns>
    public static DefectType OfClassId(AiModelType modelType, int classId)
    {
        // Model types not listed below, such as TrayTemplateInfo, always yield Unknown.
        var res = Unknown;
        // Tray crop models use their class ID directly as the enum value, so class 0 gives Circle
        // and class 1 gives Empty.
        if (modelType == AiModelType.CircleCutFront || modelType == AiModelType.CircleCutBack)
        {
            res = OfValue<DefectType>(classId);
        }
        else if (modelType == AiModelType.AlisSingleDetectFront || modelType == AiModelType.AlisSingleDetectBack ||
                 modelType == AiModelType.AlisModuleDetectFront || modelType == AiModelType.AlisModuleDetectBack)
        {
            // Defect models use the class IDs listed above as the enum value too, so class 2 gives
            // Dot and class 12 gives Coating.
            res = OfValue<DefectType>(classId);
        }
        // A class ID with no matching value falls back to Unknown. For example, defect class 13
        // has no type.
        return res ?? Unknown;
    }

    /// <summary>
    /// 通过yolo检测结果获取缺陷类型枚举
    /// </summary>
    /// <param name="detection"></param>
    /// <returns></returns>
    public static DefectType OfYolo(Compunet.YoloSharp.Data.Detection detection)
    {
        // The detected label name is matched against the code, not the class ID. The model's label
        // text must therefore equal a code such as "Scratch".
        return OfCode<DefectType>(detection.Name.Name);
    }
}
