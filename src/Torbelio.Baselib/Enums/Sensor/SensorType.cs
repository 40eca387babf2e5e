using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 传感器类型枚举
/// 用于分类不同功能和原理的传感器
/// </summary>
public class SensorType(string code, string desc) : BaseEnum(code, desc)
{
    /// <summary> 光电传感器 </summary>
    public static readonly SensorType Photoelectric = new("Photoelectric", "光电传感器");

    /// <summary> 接近传感器 </summary>
    public static readonly SensorType Proximity = new("Proximity", "接近传感器");

    /// <summary> 压力传感器 </summary>
    public static readonly SensorType Pressure = new("Pressure", "压力传感器");

    /// <summary> 真空传感器 </summary>
    public static readonly SensorType Vacuum = new("Vacuum", "真空传感器");

    /// <summary> 扫码器 </summary>
    public static readonly SensorType Barcode = new("Barcode", "扫码器");

    /// <summary> RFID读写器 </summary>
    public static readonly SensorType Rfid = new("RFID", "RFID读写器");

    /// <summary> 按钮/开关 </summary>
    public static readonly SensorType Button = new("Button", "按钮/开关");

    /// <summary> 限位传感器 </summary>
    public static readonly SensorType Limit = new("Limit", "限位传感器");

    /// <summary> 编码器 </summary>
    public static readonly SensorType Encoder = new("Encoder", "编码器");

    /// <summary> 温度传感器 </summary>
    public static readonly SensorType Temperature = new("Temperature", "温度传感器");

    /// <summary> 湿度传感器 </summary>
    public static readonly SensorType Humidity = new("Humidity", "湿度传感器");
}
