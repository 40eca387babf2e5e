using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Devices;

/// <summary>
/// Lens model. Magnification, ObjectDistanceNominal and DepthOfField are in the telecentric terms
/// used by LensType. The defaults are a 150 mm working distance and a 2 mm depth of field.
/// </summary>
public class LensDeviceBase : DeviceBase
{
    /// <summary>
    /// 制造商
    /// </summary>
    public LensBrand Manufacturer { get; set; } = LensBrand.Zlkc;

    /// <summary>
    /// 接口（如 C、F等）
    /// </summary>
    public LensMountType MountType { get; set; } = LensMountType.CMount;

    /// <summary>
    /// 镜头焦距
    /// </summary>
    public double FocalLength { get; set; }

    /// <summary>
    /// 对焦方式 - 光圈调节方式
    /// </summary>
    public FocusType FocusType { get; set; } = FocusType.Fixed;

    /// <summary>
    /// 最大光圈
    /// </summary>
    public double MaxAperture { get; set; }

    /// <summary>
    /// 最小光圈
    /// </summary>
    public double MinAperture { get; set; }

    /// <summary>
    /// 最小对焦距离（通常指在该距离下可实现最高倍率，单位：mm）
    /// </summary>
    public double MinFocusDistance { get; set; }
    
    /// <summary>
    /// 景深（单位：mm）
    /// </summary>
    public double DepthOfField { get; set; } = 2;

    /// <summary>
    /// 工作距离（额定物距）
    /// 对于远心镜头，这个距离通常是固定的。
    /// </summary>
    public double ObjectDistanceNominal { get; set; } = 150;
    
    /// <summary>
    /// 放大倍率，远心镜头的物理放大倍率
    /// </summary>
    public double Magnification { get; set; }
    
    /// <summary>
    /// 是否有固定对焦机构（锁定功能）
    /// </summary>
    public bool HasLockMechanism { get; set; }
    
    /// <summary>
    /// 镜头类型 （平面先端远心镜头，双远心镜头 …）
    /// 是否双侧远心（双侧远心可消除物方和像方的焦深程差，多用于精密测量）
    /// </summary>
    public LensType LensType { get; set; } = LensType.ObjectTelecentric;
    
    /// <summary>
    /// 适配传感器最大靶面尺寸(Inch)
    /// </summary>
    public double MaxSensorSizeInch { get; set; }

    /// <summary>
    /// 镜头形态
    /// </summary>
    public string FormFactor { get; set; } = string.Empty;

    /// <inheritdoc />
    public override LensDeviceBase Clone()
    {
        var clone = new LensDeviceBase
        {
            Name = Name,
            Manufacturer = Manufacturer,
            MountType = MountType,
            FocalLength = FocalLength,
            FocusType = FocusType,
            MaxAperture = MaxAperture,
            MinAperture = MinAperture,
            MinFocusDistance = MinFocusDistance,
            DepthOfField = DepthOfField,
            ObjectDistanceNominal = ObjectDistanceNominal,
            Magnification = Magnification,
            HasLockMechanism = HasLockMechanism,
            LensType = LensType,
            MaxSensorSizeInch = MaxSensorSizeInch,
            FormFactor = FormFactor,
        };
        CopyBaseProperties(clone);
        return clone;
    }
}
