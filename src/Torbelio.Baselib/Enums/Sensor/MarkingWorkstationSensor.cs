using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Sensor;

/// <summary>
/// 喷墨工位传感器枚举
/// 编号规则: MPS000-MPS099 (MPS = Marking Sensor)
/// </summary>
public class MarkingWorkstationSensor(string code, string desc) : BaseEnum(code, desc)
{
    #region 托盘检测传感器
    
    /// <summary> 左侧喷墨平台托盘到位检测 </summary>
    public static readonly MarkingWorkstationSensor LeftTrayPresent = new("MPS001", "左侧喷墨平台托盘到位检测");
    
    /// <summary> 右侧喷墨平台托盘到位检测 </summary>
    public static readonly MarkingWorkstationSensor RightTrayPresent = new("MPS002", "右侧喷墨平台托盘到位检测");
    
    #endregion
    #region 平台升降传感器
    
    /// <summary> 喷墨平台升起到位 </summary>
    public static readonly MarkingWorkstationSensor PlatformUpPosition = new("MPS003", "喷墨平台升起到位");
    
    /// <summary> 喷墨平台下降到位 </summary>
    public static readonly MarkingWorkstationSensor PlatformDownPosition = new("MPS004", "喷墨平台下降到位");
    
    #endregion

    #region 喷头安全传感器
    
    /// <summary> 喷头防撞检测 </summary>
    public static readonly MarkingWorkstationSensor NozzleCrash = new("MPS005", "喷头防撞检测");
    
    /// <summary> 喷头盖到位检测 </summary>
    public static readonly MarkingWorkstationSensor NozzleCap = new("MPS006", "喷头盖到位检测");
    
    /// <summary> 喷头温度异常报警 </summary>
    public static readonly MarkingWorkstationSensor NozzleTempAbnormal = new("MPS007", "喷头温度异常报警");
    
    /// <summary> 喷墨位置到位检测 </summary>
    public static readonly MarkingWorkstationSensor NozzlePositionInPosition = new("MPS008", "喷墨位置到位检测");
    
    /// <summary> 喷墨成功反馈信号 </summary>
    public static readonly MarkingWorkstationSensor InkJetFeedback = new("MPS009", "喷墨成功反馈信号");
    
    /// <summary> 喷墨平台安全门关闭检测</summary>
    public static readonly MarkingWorkstationSensor SafetyDoorClosed = new("MPS010", "喷墨平台安全门关闭检测");
    
    #endregion
}
