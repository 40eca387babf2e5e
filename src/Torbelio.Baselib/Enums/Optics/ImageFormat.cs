using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// Image formats. Each carries a file extension without the dot, set per instance.
/// </summary>
public class ImageFormat(string code, string desc, string ext) : BaseEnum(code, desc)
{
    /// <summary>
    /// Ext has a public setter, so one caller changing it would affect every user of that shared
    /// static instance.
    /// </summary>
    public string Ext { get; set; } = ext;
    #region 静态实例
    /// <summary>
    /// Bitmap 格式说明：
    /// 优势：
    /// 1. 无损报告：完全保留原始像素数据，适合商业印刷和专业设计。
    /// 2. 简单高效：解码速度快，无需复杂压缩处理，适合实时报告生成。
    /// 3. 广泛支持：几乎所有图像处理工具和打印设备都支持 BMP。
    /// 劣势：
    /// 1. 文件体积大：无压缩导致文件占用空间大，不适合网络传输。
    /// 2. 功能单一：不支持透明度、动画等高级功能。
    /// 适用场景：高精度打印报告、工业质检、医学影像存档。
    /// </summary>
    public static readonly ImageFormat Bmp = new("BMP", "Bitmap 格式", "bmp");

    /// <summary>
    /// JPEG 格式说明：
    /// 优势：
    /// 1. 高效压缩报告：通过有损压缩，大幅减小文件体积，适合网络传输和存储。
    /// 2. 保留丰富色彩：支持 24 位真彩色，适合自然场景和缺陷细节展示。
    /// 3. 兼容性极佳：所有主流浏览器和设备均支持 JPEG。
    /// 劣势：
    /// 1. 有损压缩：部分细节在压缩中丢失，不适合高精度定量分析。
    /// 2. 不支持透明度：无法保存报告中的透明区域。
    /// 3. 多次编辑劣化：重复保存会导致报告质量逐步下降。
    /// 适用场景：网页显示、移动端传输、非关键相机图像初步检测。
    /// </summary>
    public static readonly ImageFormat Jpeg = new("JPEG", "JPEG 格式", "jpg");

    /// <summary>
    /// PNG 格式说明：
    /// 优势：
    /// 1. 无损压缩报告：保留原始像素数据，适合高精度存档。
    /// 2. 支持透明度：可保存带透明背景的报告，适合叠加分析。
    /// 3. 体积适中：压缩比优于 BMP，文件体积较小，适合网络传输。
    /// 劣势：
    /// 1. 压缩效率低于 JPEG：文件体积仍大于 JPEG，但无失真。
    /// 2. 处理复杂度高：解码速度略慢于 BMP，对实时性要求高的场景需优化。
    /// 适用场景：工业质检报告、实验室检测、需要透明度或细节保留的场景。
    /// </summary>
    public static readonly ImageFormat Png = new("PNG", "PNG 格式", "png");

    /// <summary>
    /// TIFF 格式说明：
    /// 优势：
    /// 1. 多页支持：可存储多张报告，适合大批量质检数据管理。
    /// 2. 灵活压缩：支持无损和有损压缩，兼顾体积与质量。
    /// 3. 专业扩展性：支持标注、元数据嵌入，满足工业检测需求。
    /// 劣势：
    /// 1. 文件体积大：无损压缩下体积显著大于 PNG，传输成本高。
    /// 2. 兼容性较差：部分设备或软件需额外插件支持。
    /// 3. 处理复杂度高：解析耗时较长，可能影响实时检测效率。
    /// 适用场景：工业视觉报告归档、多张报告系统集成、长期存储需求。
    /// </summary>
    public static readonly ImageFormat Tiff = new("TIFF", "TIFF 格式", "tiff");
    #endregion
}
