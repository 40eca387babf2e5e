using Torbelio.Baselib.Enums.Core;
namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 输送区传感器枚举
/// 编号规则: TS000-TS099 (TS = Transport Sensor)
/// </summary>
public class TransportSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 物料检测传感器
    
    /// <summary> 托盘传送到位检测 </summary>
    public static readonly TransportSensor ConveyorArrival = new("TS001", "托盘传送到位检测");
    
    /// <summary> 托盘离开检测 </summary>
    public static readonly TransportSensor ConveyorLeave = new("TS002", "托盘离开检测");
    
    #endregion
    
    #region 机构传感器
    
    /// <summary> 阻挡气缸伸出检测 </summary>
    public static readonly TransportSensor StopperCylinderExtended = new("TS003", "阻挡气缸伸出检测");
    
    /// <summary> 阻挡气缸缩回检测 </summary>
    public static readonly TransportSensor StopperCylinderRetracted = new("TS004", "阻挡气缸缩回检测");
    
    #endregion
}
