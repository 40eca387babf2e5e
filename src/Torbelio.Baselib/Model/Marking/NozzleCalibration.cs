using Microsoft.EntityFrameworkCore;
using Torbelio.Baselib.Enums.Marking;
using System.ComponentModel.DataAnnotations;

namespace Torbelio.Baselib.Model.Marking;

/// <summary>
/// 喷头校准参数，记录不同压力和喷墨延时组合对应的喷墨量和墨点大小。
/// 用作根据墨胶量和墨点大小计算合理参数的数据源。
/// </summary>
[Index(nameof(NozzleType), nameof(PressurePa), nameof(SprayDelayMs))]
public class NozzleCalibration
{
    /// <summary>
    /// 主键Id
    /// </summary>
    [Key]
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    /// <summary>
    /// 喷头类型标识（复合索引之一）
    /// </summary>
    [StringLength(64)]
    public NozzleType NozzleType { get; set; } = NozzleType.GeneralPurpose;

    /// <summary>
    /// 喷墨压力（Pa，复合索引之一）
    /// </summary>
    public double PressurePa { get; set; }

    /// <summary>
    /// 喷墨延时（毫秒，复合索引之一）
    /// </summary>
    public int SprayDelayMs { get; set; }

    /// <summary>
    /// 实测墨点大小（μm）- 用于光学检测的量化反馈
    /// </summary>
    public double MeasuredDropSizeUm { get; set; }

    /// <summary>
    /// 实测每孔喷墨量（nL）- 底层计算依据
    /// </summary>
    public double MeasuredInkVolumeNl { get; set; }

    /// <summary>
    /// 校准说明/备注
    /// </summary>
    public string? Description { get; set; }
}
