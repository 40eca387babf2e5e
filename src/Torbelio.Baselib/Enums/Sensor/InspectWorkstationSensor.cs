using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 检测工位传感器枚举
/// 编号规则: IPS000-IPS099 (IPS = Inspection Sensor)
/// </summary>
public class InspectWorkstationSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 物料检测传感器
    
    /// <summary> 托盘在位传感器 </summary>
    public static readonly InspectWorkstationSensor TrayPresent = new("IPS001", "托盘在位传感器");
    
    /// <summary> 镜片1在位传感器(料槽1) </summary>
    public static readonly InspectWorkstationSensor Slot1Present = new("IPS010", "镜片1在位传感器");
    
    /// <summary> 镜片2在位传感器(料槽2) </summary>
    public static readonly InspectWorkstationSensor Slot2Present = new("IPS011", "镜片2在位传感器");
    
    /// <summary> 镜片3在位传感器(料槽3) </summary>
    public static readonly InspectWorkstationSensor Slot3Present = new("IPS012", "镜片3在位传感器");
    
    #endregion

    #region 光源触发传感器
    
    /// <summary> 拍照触发传感器(通知控制器拍照) </summary>
    public static readonly InspectWorkstationSensor CaptureTrigger = new("IPS020", "拍照触发传感器");
    
    /// <summary> 光源盖闭合检测 </summary>
    public static readonly InspectWorkstationSensor LightCoverClosed = new("IPS030", "光源盖闭合检测");
    
    #endregion

    #region 仓储平台检测传感器
    
    /// <summary> 吸盘升起到位 </summary>
    public static readonly InspectWorkstationSensor SuctionUp = new("IPS040", "吸盘升起到位");
    
    /// <summary> 吸盘下降到位 </summary>
    public static readonly InspectWorkstationSensor SuctionDown = new("IPS041", "吸盘下降到位");
    
    /// <summary> 平台复位检测 </summary>
    public static readonly InspectWorkstationSensor PlatformReset = new("IPS050", "平台复位检测");
    
    /// <summary> 平台到位检测 </summary>
    public static readonly InspectWorkstationSensor PlatformInPosition = new("IPS051", "平台到位检测");
    
    #endregion
}
