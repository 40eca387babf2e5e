/*
 * Lists the machine learning model packages as BaseEnum instances, each carrying a code, a
 * description and a base model name. ModelFilename turns that base name and a version into an ONNX
 * file name, so CircleCutBack with version "2" gives "CircleCutBackV2.onnx". GetByPath goes the
 * other way and matches a file path against the codes.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Inspect;

/// <summary>
/// 机器学习模型套餐类型枚举
/// </summary>
public class AiModelType(string code, string desc, string baseModel) : BaseEnum(code, desc)
{
    /// <summary>
    /// 单镜片正面缺陷检测模型
    /// </summary>
    public static readonly AiModelType AlisSingleDetectFront = new("AlisSingleDetectFront", "单镜片正面缺陷检测模型",
        "AlisSingleDetectFront");

    /// <summary>
    /// 单镜片背面缺陷检测模型
    /// </summary>
    public static readonly AiModelType AlisSingleDetectBack = new("AlisSingleDetectBack", "单镜片背面缺陷检测模型", "AlisSingleDetectBack");

    /// <summary>
    /// 镜片模组正面缺陷检测模型
    /// </summary>
    public static readonly AiModelType AlisModuleDetectFront = new("AlisModuleDetectFront", "镜片模组正面缺陷检测模型", "AlisModuleDetectFront");

    /// <summary>
    /// 镜片模组背面缺陷检测模型
    /// </summary>
    public static readonly AiModelType AlisModuleDetectBack = new("AlisModuleDetectBack", "镜片模组背面缺陷检测模型", "AlisModuleDetectBack");

    /// <summary>
    /// 托盘正面圆形裁切模型
    /// </summary>
    public static readonly AiModelType CircleCutFront = new("CircleCutFront", "托盘正面圆形裁切模型", "CircleCutFront");

    /// <summary>
    /// 托盘背面圆形裁切模型
    /// </summary>
    public static readonly AiModelType CircleCutBack = new("CircleCutBack", "托盘背面圆形裁切模型", "CircleCutBack");
    
    /// <summary>
    /// 托盘模板信息检测模型
    /// </summary>
    public static readonly AiModelType TrayTemplateInfo = new("TrayTemplateInfo", "托盘模板信息检测模型", "CircleCutFront");
    
    /// <summary>
    /// 该模型的基础名称
    /// </summary>
    public string BaseModel { get; } = baseModel;

    /// <summary>
    /// 该模型的文件名称
    /// </summary>
    /// <returns></returns>
    public string ModelFilename(string version) => BaseModel + "V" + version + ".onnx";

    /// <summary>
    /// 通过模型文件路径获取模型类型枚举
    /// </summary>
    /// <param name="modelPath"></param>
    /// <returns></returns>
    public static AiModelType GetByPath(string modelPath)
    {
        // A null, empty or whitespace-only path gives null instead of a type.
        if (string.IsNullOrWhiteSpace(modelPath))
            return null;
        
        // Only the file name part is matched, so a folder name that holds a code does not pick a
        // type.
        string fileName = Path.GetFileName(modelPath).ToLowerInvariant();
        // Takes the first type that All yields whose code appears anywhere in the name, ignoring
        // case, so "CircleCutFrontV3.onnx" gives CircleCutFront. A file built by
        // TrayTemplateInfo.ModelFilename also gives CircleCutFront, because the two share a base
        // name. No match gives null.
        return All<AiModelType>().FirstOrDefault(t => fileName.Contains(t.Code,StringComparison.InvariantCultureIgnoreCase));
    }
}
