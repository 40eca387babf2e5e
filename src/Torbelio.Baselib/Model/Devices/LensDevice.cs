using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Devices;

public class LensDevice : DeviceBase
{
    /// <summary>
    /// 制造商：Zlkc,YoJon
    /// </summary>
    public LensBrand Manufacturer { get; set; } = LensBrand.Zlkc;
    /// <summary>
    /// 镜头接口类型：C, CS, F, NIKON-F, Canon-EF, Canon-EF-S, Canon-RF, Canon-RF-S, M12
    /// </summary>
    public LensMountType MountType { get; set; } = LensMountType.CMount;
    /// <summary>
    /// 焦距（Focal Length）：单位mm；
    /// </summary>
    public double FocalLength { get; set; }
    /// <summary>
    /// 对焦方式：Fixed, Manual, Motorized
    /// </summary>
    public FocusType FocusType { get; set; } = FocusType.Fixed;
    /// <summary>
    /// 最大光圈F值：如2.8
    /// </summary>
    public double MaxAperture { get; set; }
    /// <summary>
    /// 最小光圈F值：如22
    /// </summary>
    public double MinAperture { get; set; }
    /// <summary>
    /// 最小对焦距离：单位：mm；
    /// </summary>
    public double MinFocusDistance { get; set; }
    /// <summary>
    /// 景深：单位：mm；
    /// </summary>
    public double DepthOfField { get; set; } = 2;
    /// <summary>
    /// 额定物距：单位：mm；
    /// </summary>
    public double ObjectDistanceNominal { get; set; } = 150;
    /// <summary>
    /// 镜头倍率：数值的绝对值；
    /// </summary>
    public double Magnification { get; set; }
    /// <summary>
    /// 是否有锁紧机构
    /// </summary>
    public bool HasLockMechanism { get; set; }
    /// <summary>
    /// 镜头类型：ObjectTelecentric, ImageTelecentric, NonTelecentric
    /// </summary>
    public LensType LensType { get; set; } = LensType.ObjectTelecentric;
    /// <summary>
    /// 最大匹配传感器尺寸：单位：英寸
    /// </summary>
    public double MaxSensorSizeInch { get; set; }
    /// <summary>
    /// 体积外形尺寸：size;
    /// </summary>
    public string FormFactor { get; set; } = string.Empty;

    /// <summary>
    /// Lens fields are listed here and the shared device fields come from CopyBaseProperties; a
    /// new lens field must be added to this initializer, or the clone keeps its default value.
    /// </summary>
    public override LensDevice Clone()
    {
        // Unlike CameraDevice.Clone, SerialNumber is not among the copied members.
        var clone = new LensDevice
        {
            // 设备基类属性
            Name = this.Name,
            Manufacturer = this.Manufacturer,
            MountType = this.MountType,
            FocalLength = this.FocalLength,
            FocusType = this.FocusType,
            MaxAperture = this.MaxAperture,
            MinAperture = this.MinAperture,
            MinFocusDistance = this.MinFocusDistance,
            DepthOfField = this.DepthOfField,
            ObjectDistanceNominal = this.ObjectDistanceNominal,
            Magnification = this.Magnification,
            HasLockMechanism = this.HasLockMechanism,
            LensType = this.LensType,
            MaxSensorSizeInch = this.MaxSensorSizeInch,
            FormFactor = this.FormFactor
        };
        CopyBaseProperties(clone);
        return clone;
    }
}
