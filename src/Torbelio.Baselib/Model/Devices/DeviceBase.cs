using System.ComponentModel.DataAnnotations;

namespace Torbelio.Baselib.Model.Devices;

/// <summary>
/// Common device model. SerialNumber is the Entity Framework key, so two devices cannot share a
/// serial number in one table. Name is required.
/// </summary>
public class DeviceBase
{
    /// <summary>
    /// 序列号
    /// </summary>
    [Key]
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// 名称
    /// </summary>
    [Required]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 型号
    /// </summary>
    public string Model { get; set; } = string.Empty;

    /// <summary>
    /// 尺寸 (宽×高×厚, 单位：mm)
    /// </summary>
    public (double Width, double Height, double Depth) Dimensions { get; set; } = (0, 0, 0);

    /// <summary>
    /// 重量（单位：g）
    /// </summary>
    public double Weight { get; set; }

    /// <summary>
    /// 额定电压
    /// </summary>
    public int RatedVoltage { get; set; } = 220;

    /// <summary>
    /// 功率（单位：W）
    /// </summary>
    public int Power { get; set; }

    /// <summary>
    /// 工作温度
    /// </summary>
    public (double MinTemperature, double MaxTemperature) TemperatureRange { get; set; } = (20, 30);

    /// <summary>
    /// 工作湿度
    /// </summary>
    public (double MinHumidity, double MaxHumidity) HumidityRange { get; set; } = (30, 70); // 相对湿度不凝露

    /// <summary>
    /// 复制基类属性（便于派生类创建副本）
    /// </summary>
    protected void CopyBaseProperties(DeviceBase target)
    {
        // Copies every shared field except SerialNumber and Name, so the caller must set identity
        // on the target. The tuple ranges are value types and are copied whole.
        target.Model = Model;
        target.Dimensions = Dimensions;
        target.Weight = Weight;
        target.RatedVoltage = RatedVoltage;
        target.Power = Power;
        target.TemperatureRange = TemperatureRange;
        target.HumidityRange = HumidityRange;
    }

    /// <summary>
    /// 创建副本（默认实现，派生类可隐藏此方法并返回自身类型）
    /// </summary>
    public virtual DeviceBase Clone()
    {
        // Shallow copy of all fields; derived types override this and return their own type.
        return (DeviceBase)MemberwiseClone();
    }
}
