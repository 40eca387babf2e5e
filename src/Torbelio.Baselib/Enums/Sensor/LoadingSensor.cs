using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 上料区传感器枚举
/// 编号规则: LS000-LS099 (LS = Loading Sensor)
/// </summary>
public class LoadingSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 托盘检测传感器
    
    /// <summary> 上料托盘检测(托盘是否到位) </summary>
    public static readonly LoadingSensor InfeedTray = new("LS001", "上料托盘检测");
    
    #endregion

    #region 机械手传感器
    
    /// <summary> 上料机械手原点传感器 </summary>
    public static readonly LoadingSensor InfeedArmHome = new("LS002", "上料机械手原点");
    
    /// <summary> 上料气缸伸出检测 </summary>
    public static readonly LoadingSensor InfeedCylinderExtended = new("LS003", "上料气缸伸出检测");
    
    /// <summary> 上料气缸缩回检测 </summary>
    public static readonly LoadingSensor InfeedCylinderRetracted = new("LS004", "上料气缸缩回检测");
    
    /// <summary> 上料夹具闭合检测 </summary>
    public static readonly LoadingSensor InfeedClampClosed = new("LS005", "上料夹具闭合检测");
    
    #endregion
}
