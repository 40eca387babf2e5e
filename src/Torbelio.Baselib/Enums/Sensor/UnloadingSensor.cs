using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 下料区传感器枚举
/// 编号规则: US000-US099 (US = Unloading Sensor)
/// </summary>
public class UnloadingSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 托盘检测传感器
    
    /// <summary> 下料托盘检测(托盘是否到位) </summary>
    public static readonly UnloadingSensor OutfeedTray = new("US001", "下料托盘检测");
    
    #endregion

    #region 机械手传感器
    
    /// <summary> 下料机械手原点传感器 </summary>
    public static readonly UnloadingSensor OutfeedArmHome = new("US002", "下料机械手原点");
    
    /// <summary> 下料气缸伸出检测 </summary>
    public static readonly UnloadingSensor OutfeedCylinderExtended = new("US003", "下料气缸伸出检测");
    
    /// <summary> 下料气缸缩回检测 </summary>
    public static readonly UnloadingSensor OutfeedCylinderRetracted = new("US004", "下料气缸缩回检测");
    
    /// <summary> 下料托盘满料检测 </summary>
    public static readonly UnloadingSensor OutfeedTrayFull = new("US005", "下料托盘满料检测");
    
    #endregion
}
