using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 系统级传感器枚举
/// 编号规则: SCS000-SCS099 (SCS = System Sensor)
/// </summary>
public class SystemSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 安全门与急停传感器
    
    /// <summary> 安全门检测传感器 </summary>
    public static readonly SystemSensor SafetyDoor = new("SCS001", "安全门检测传感器");
    
    /// <summary> 急停检测传感器 </summary>
    public static readonly SystemSensor EmergencyStop = new("SCS002", "急停检测传感器");
    
    /// <summary> 气压低检测传感器 </summary>
    public static readonly SystemSensor AirPressureLow = new("SCS003", "气压低检测传感器");
    
    #endregion

    #region 电源与控制器
    
    /// <summary> 电源故障检测传感器 </summary>
    public static readonly SystemSensor PowerFault = new("SCS004", "电源故障检测传感器");
    
    /// <summary> 控制柜温度传感器 </summary>
    public static readonly SystemSensor CabinetTemperature = new("SCS005", "控制柜温度传感器");
    
    /// <summary> 控制柜湿度传感器 </summary>
    public static readonly SystemSensor CabinetHumidity = new("SCS006", "控制柜湿度传感器");
    
    /// <summary> 系统报警指示传感器 </summary>
    public static readonly SystemSensor SystemAlarm = new("SCS007", "系统报警指示传感器");
    
    /// <summary> 系统复位信号检测 </summary>
    public static readonly SystemSensor SystemReset = new("SCS008", "系统复位信号检测");
    
    /// <summary> UPS供电状态检测 </summary>
    public static readonly SystemSensor UpsStatus = new("SCS009", "UPS供电状态检测");
    
    /// <summary> 主控制器在线状态传感器 </summary>
    public static readonly SystemSensor ControllerOnline = new("SCS010", "主控制器在线状态传感器");
    #endregion
}
