using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Io;

/// <summary>
/// 输入/输出点类型，标识IO点的具体业务含义 
/// </summary>

public sealed class IoPointType : BaseEnum
{
    public IoPointType(string code, string desc) : base(code, desc)
    {
    }

    /// <summary>
    /// 未知
    /// </summary>
    public static readonly IoPointType Unknown = new("Unknown", "未知");

    /// <summary>
    /// 左上料仓检测
    /// </summary>
    public static readonly IoPointType LeftLoadingBinDetect = new("LeftLoadingBinDetect", "左上料仓检测");

    /// <summary>
    /// 右上料仓检测
    /// </summary>
    public static readonly IoPointType RightLoadingBinDetect = new("RightLoadingBinDetect", "右上料仓检测");

    /// <summary>
    /// 左上料1料盘检测
    /// </summary>
    public static readonly IoPointType LeftLoadingTray1Detect = new("LeftLoadingTray1Detect", "左上料1料盘检测");

    /// <summary>
    /// 左上料2料盘检测
    /// </summary>
    public static readonly IoPointType LeftLoadingTray2Detect = new("LeftLoadingTray2Detect", "左上料2料盘检测");

    /// <summary>
    /// 右上料1料盘检测
    /// </summary>
    public static readonly IoPointType RightLoadingTray1Detect = new("RightLoadingTray1Detect", "右上料1料盘检测");

    /// <summary>
    /// 右上料2料盘检测
    /// </summary>
    public static readonly IoPointType RightLoadingTray2Detect = new("RightLoadingTray2Detect", "右上料2料盘检测");

    /// <summary>
    /// 左上料盘到位检测
    /// </summary>
    public static readonly IoPointType LeftLoadingTrayInPositionDetect = new("LeftLoadingTrayInPositionDetect",
        "左上料盘到位检测");

    /// <summary>
    /// 右上料盘到位检测
    /// </summary>
    public static readonly IoPointType RightLoadingTrayInPositionDetect = new("RightLoadingTrayInPositionDetect",
        "右上料盘到位检测");

    /// <summary>
    /// 上料盘1倾斜检测
    /// </summary>
    public static readonly IoPointType LoadingTray1TiltDetect = new("LoadingTray1TiltDetect", "上料盘1倾斜检测");

    /// <summary>
    /// 上料盘2倾斜检测
    /// </summary>
    public static readonly IoPointType LoadingTray2TiltDetect = new("LoadingTray2TiltDetect", "上料盘2倾斜检测");

    /// <summary>
    /// 上料定位气缸1原点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl1Origin = new("LoadingPositionCyl1Origin", "上料定位气缸1原点");

    /// <summary>
    /// 上料定位气缸1端点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl1Endpoint = new("LoadingPositionCyl1Endpoint", "上料定位气缸1端点");

    /// <summary>
    /// 上料定位气缸2原点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl2Origin = new("LoadingPositionCyl2Origin", "上料定位气缸2原点");

    /// <summary>
    /// 上料定位气缸2端点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl2Endpoint = new("LoadingPositionCyl2Endpoint", "上料定位气缸2端点");

    /// <summary>
    /// 上料定位气缸3原点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl3Origin = new("LoadingPositionCyl3Origin", "上料定位气缸3原点");

    /// <summary>
    /// 上料定位气缸3端点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl3Endpoint = new("LoadingPositionCyl3Endpoint", "上料定位气缸3端点");

    /// <summary>
    /// 上料定位气缸4原点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl4Origin = new("LoadingPositionCyl4Origin", "上料定位气缸4原点");

    /// <summary>
    /// 上料定位气缸4端点
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl4Endpoint = new("LoadingPositionCyl4Endpoint", "上料定位气缸4端点");

    /// <summary>
    /// 上料升降端点
    /// </summary>
    public static readonly IoPointType LoadingLiftEndpoint = new("LoadingLiftEndpoint", "上料升降端点");

    /// <summary>
    /// 上料升降原点
    /// </summary>
    public static readonly IoPointType LoadingLiftOrigin = new("LoadingLiftOrigin", "上料升降原点");

    /// <summary>
    /// 上料平移端点
    /// </summary>
    public static readonly IoPointType LoadingTranslateEndpoint = new("LoadingTranslateEndpoint", "上料平移端点");

    /// <summary>
    /// 上料平移原点
    /// </summary>
    public static readonly IoPointType LoadingTranslateOrigin = new("LoadingTranslateOrigin", "上料平移原点");

    /// <summary>
    /// 视觉检测料盘到位1
    /// </summary>
    public static readonly IoPointType VisionTrayInPosition1 = new("VisionTrayInPosition1", "视觉检测料盘到位1");

    /// <summary>
    /// 视觉检测料盘到位2
    /// </summary>
    public static readonly IoPointType VisionTrayInPosition2 = new("VisionTrayInPosition2", "视觉检测料盘到位2");

    /// <summary>
    /// 视觉检测料盘到位3
    /// </summary>
    public static readonly IoPointType VisionTrayInPosition3 = new("VisionTrayInPosition3", "视觉检测料盘到位3");

    /// <summary>
    /// 视觉检测料盘到位4
    /// </summary>
    public static readonly IoPointType VisionTrayInPosition4 = new("VisionTrayInPosition4", "视觉检测料盘到位4");

    /// <summary>
    /// 下光源原点
    /// </summary>
    public static readonly IoPointType LowerLightSourceOrigin = new("LowerLightSourceOrigin", "下光源原点");

    /// <summary>
    /// 下光源端点
    /// </summary>
    public static readonly IoPointType LowerLightSourceEndpoint = new("LowerLightSourceEndpoint", "下光源端点");

    /// <summary>
    /// 取料盘上下气缸1原点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl1Origin = new("PickTrayUpDownCyl1Origin", "取料盘上下气缸1原点");

    /// <summary>
    /// 取料盘上下气缸1端点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl1Endpoint = new("PickTrayUpDownCyl1Endpoint", "取料盘上下气缸1端点");

    /// <summary>
    /// 取料盘上下气缸2原点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl2Origin = new("PickTrayUpDownCyl2Origin", "取料盘上下气缸2原点");

    /// <summary>
    /// 取料盘上下气缸2端点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl2Endpoint = new("PickTrayUpDownCyl2Endpoint", "取料盘上下气缸2端点");

    /// <summary>
    /// 取料盘上下气缸3原点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl3Origin = new("PickTrayUpDownCyl3Origin", "取料盘上下气缸3原点");

    /// <summary>
    /// 取料盘上下气缸3端点
    /// </summary>
    public static readonly IoPointType PickTrayUpDownCyl3Endpoint = new("PickTrayUpDownCyl3Endpoint", "取料盘上下气缸3端点");

    /// <summary>
    /// 横移取料盘1夹爪气缸A原点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylAOrigin = new("TraversePick1GripCylAOrigin",
        "横移取料盘1夹爪气缸A原点");

    /// <summary>
    /// 横移取料盘1夹爪气缸A端点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylAEndpoint = new("TraversePick1GripCylAEndpoint",
        "横移取料盘1夹爪气缸A端点");

    /// <summary>
    /// 横移取料盘1夹爪气缸B原点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylBOrigin = new("TraversePick1GripCylBOrigin",
        "横移取料盘1夹爪气缸B原点");

    /// <summary>
    /// 横移取料盘1夹爪气缸B端点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylBEndpoint = new("TraversePick1GripCylBEndpoint",
        "横移取料盘1夹爪气缸B端点");

    /// <summary>
    /// 横移取料盘1夹爪气缸C原点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylCOrigin = new("TraversePick1GripCylCOrigin",
        "横移取料盘1夹爪气缸C原点");

    /// <summary>
    /// 横移取料盘1夹爪气缸C端点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylCEndpoint = new("TraversePick1GripCylCEndpoint",
        "横移取料盘1夹爪气缸C端点");

    /// <summary>
    /// 横移取料盘1夹爪气缸D原点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylDOrigin = new("TraversePick1GripCylDOrigin",
        "横移取料盘1夹爪气缸D原点");

    /// <summary>
    /// 横移取料盘1夹爪气缸D端点
    /// </summary>
    public static readonly IoPointType TraversePick1GripCylDEndpoint = new("TraversePick1GripCylDEndpoint",
        "横移取料盘1夹爪气缸D端点");

    /// <summary>
    /// 横移取料盘2夹爪气缸A原点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylAOrigin = new("TraversePick2GripCylAOrigin",
        "横移取料盘2夹爪气缸A原点");

    /// <summary>
    /// 横移取料盘2夹爪气缸A端点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylAEndpoint = new("TraversePick2GripCylAEndpoint",
        "横移取料盘2夹爪气缸A端点");

    /// <summary>
    /// 横移取料盘2夹爪气缸B原点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylBOrigin = new("TraversePick2GripCylBOrigin",
        "横移取料盘2夹爪气缸B原点");

    /// <summary>
    /// 横移取料盘2夹爪气缸B端点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylBEndpoint = new("TraversePick2GripCylBEndpoint",
        "横移取料盘2夹爪气缸B端点");

    /// <summary>
    /// 横移取料盘2夹爪气缸C原点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylCOrigin = new("TraversePick2GripCylCOrigin",
        "横移取料盘2夹爪气缸C原点");

    /// <summary>
    /// 横移取料盘2夹爪气缸C端点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylCEndpoint = new("TraversePick2GripCylCEndpoint",
        "横移取料盘2夹爪气缸C端点");

    /// <summary>
    /// 横移取料盘2夹爪气缸D原点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylDOrigin = new("TraversePick2GripCylDOrigin",
        "横移取料盘2夹爪气缸D原点");

    /// <summary>
    /// 横移取料盘2夹爪气缸D端点
    /// </summary>
    public static readonly IoPointType TraversePick2GripCylDEndpoint = new("TraversePick2GripCylDEndpoint",
        "横移取料盘2夹爪气缸D端点");

    /// <summary>
    /// 横移取料盘3夹爪气缸A原点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylAOrigin = new("TraversePick3GripCylAOrigin",
        "横移取料盘3夹爪气缸A原点");

    /// <summary>
    /// 横移取料盘3夹爪气缸A端点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylAEndpoint = new("TraversePick3GripCylAEndpoint",
        "横移取料盘3夹爪气缸A端点");

    /// <summary>
    /// 横移取料盘3夹爪气缸B原点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylBOrigin = new("TraversePick3GripCylBOrigin",
        "横移取料盘3夹爪气缸B原点");

    /// <summary>
    /// 横移取料盘3夹爪气缸B端点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylBEndpoint = new("TraversePick3GripCylBEndpoint",
        "横移取料盘3夹爪气缸B端点");

    /// <summary>
    /// 横移取料盘3夹爪气缸C原点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylCOrigin = new("TraversePick3GripCylCOrigin",
        "横移取料盘3夹爪气缸C原点");

    /// <summary>
    /// 横移取料盘3夹爪气缸C端点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylCEndpoint = new("TraversePick3GripCylCEndpoint",
        "横移取料盘3夹爪气缸C端点");

    /// <summary>
    /// 横移取料盘3夹爪气缸D原点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylDOrigin = new("TraversePick3GripCylDOrigin",
        "横移取料盘3夹爪气缸D原点");

    /// <summary>
    /// 横移取料盘3夹爪气缸D端点
    /// </summary>
    public static readonly IoPointType TraversePick3GripCylDEndpoint = new("TraversePick3GripCylDEndpoint",
        "横移取料盘3夹爪气缸D端点");

    /// <summary>
    /// 不良品挑选料盘到位检测1
    /// </summary>
    public static readonly IoPointType DefectiveTrayInPositionDetect1 = new("DefectiveTrayInPositionDetect1",
        "不良品挑选料盘到位检测1");

    /// <summary>
    /// 不良品挑选料盘到位检测2
    /// </summary>
    public static readonly IoPointType DefectiveTrayInPositionDetect2 = new("DefectiveTrayInPositionDetect2",
        "不良品挑选料盘到位检测2");

    /// <summary>
    /// 不良品挑选料盘到位检测3
    /// </summary>
    public static readonly IoPointType DefectiveTrayInPositionDetect3 = new("DefectiveTrayInPositionDetect3",
        "不良品挑选料盘到位检测3");

    /// <summary>
    /// 不良品挑选料盘到位检测4
    /// </summary>
    public static readonly IoPointType DefectiveTrayInPositionDetect4 = new("DefectiveTrayInPositionDetect4",
        "不良品挑选料盘到位检测4");

    /// <summary>
    /// 标记升降左原点
    /// </summary>
    public static readonly IoPointType MarkingLiftLeftOrigin = new("MarkingLiftLeftOrigin", "标记升降左原点");

    /// <summary>
    /// 标记升降左端点
    /// </summary>
    public static readonly IoPointType MarkingLiftLeftEndpoint = new("MarkingLiftLeftEndpoint", "标记升降左端点");

    /// <summary>
    /// 标记升降右原点
    /// </summary>
    public static readonly IoPointType MarkingLiftRightOrigin = new("MarkingLiftRightOrigin", "标记升降右原点");

    /// <summary>
    /// 标记升降右端点
    /// </summary>
    public static readonly IoPointType MarkingLiftRightEndpoint = new("MarkingLiftRightEndpoint", "标记升降右端点");

    /// <summary>
    /// 卸料盘到位检测1
    /// </summary>
    public static readonly IoPointType UnloadTrayInPositionDetect1 = new("UnloadTrayInPositionDetect1", "卸料盘到位检测1");

    /// <summary>
    /// 卸料盘到位检测2
    /// </summary>
    public static readonly IoPointType UnloadTrayInPositionDetect2 = new("UnloadTrayInPositionDetect2", "卸料盘到位检测2");

    /// <summary>
    /// 卸料仓满料左检测1
    /// </summary>
    public static readonly IoPointType UnloadBinFullLeftDetect1 = new("UnloadBinFullLeftDetect1", "卸料仓满料左检测1");

    /// <summary>
    /// 卸料仓满料左检测2
    /// </summary>
    public static readonly IoPointType UnloadBinFullLeftDetect2 = new("UnloadBinFullLeftDetect2", "卸料仓满料左检测2");

    /// <summary>
    /// 卸料仓满料右检测1
    /// </summary>
    public static readonly IoPointType UnloadBinFullRightDetect1 = new("UnloadBinFullRightDetect1", "卸料仓满料右检测1");

    /// <summary>
    /// 卸料仓满料右检测2
    /// </summary>
    public static readonly IoPointType UnloadBinFullRightDetect2 = new("UnloadBinFullRightDetect2", "卸料仓满料右检测2");

    /// <summary>
    /// 下料升降左端点
    /// </summary>
    public static readonly IoPointType UnloadingLiftLeftEndpoint = new("UnloadingLiftLeftEndpoint", "下料升降左端点");

    /// <summary>
    /// 下料升降左原点
    /// </summary>
    public static readonly IoPointType UnloadingLiftLeftOrigin = new("UnloadingLiftLeftOrigin", "下料升降左原点");

    /// <summary>
    /// 下料升降右端点
    /// </summary>
    public static readonly IoPointType UnloadingLiftRightEndpoint = new("UnloadingLiftRightEndpoint", "下料升降右端点");

    /// <summary>
    /// 下料升降右原点
    /// </summary>
    public static readonly IoPointType UnloadingLiftRightOrigin = new("UnloadingLiftRightOrigin", "下料升降右原点");

    /// <summary>
    /// 下料平移端点
    /// </summary>
    public static readonly IoPointType UnloadingTranslateEndpoint = new("UnloadingTranslateEndpoint", "下料平移端点");

    /// <summary>
    /// 下料平移原点
    /// </summary>
    public static readonly IoPointType UnloadingTranslateOrigin = new("UnloadingTranslateOrigin", "下料平移原点");

    /// <summary>
    /// 正压表
    /// </summary>
    public static readonly IoPointType PositivePressureGauge = new("PositivePressureGauge", "正压表");

    /// <summary>
    /// 急停
    /// </summary>
    public static readonly IoPointType EmergencyStop = new("EmergencyStop", "急停");

    /// <summary>
    /// 复位
    /// </summary>
    public static readonly IoPointType Reset = new("Reset", "复位");
    
    /// <summary>
    /// 启动
    /// </summary>
    public static readonly IoPointType Start = new("Start", "启动");

    /// <summary>
    /// 停止
    /// </summary>
    public static readonly IoPointType Stop = new("Stop", "停止");

    /// <summary>
    /// 暂停
    /// </summary>
    public static readonly IoPointType Pause = new("Pause", "暂停");
    
    /// <summary>
    /// 前安全门禁
    /// </summary>
    public static readonly IoPointType FrontSafetyDoorInterlock = new("FrontSafetyDoorInterlock", "前安全门禁");

    /// <summary>
    /// 后安全门禁
    /// </summary>
    public static readonly IoPointType RearSafetyDoorInterlock = new("RearSafetyDoorInterlock", "后安全门禁");

    /// <summary>
    /// 左安全门禁
    /// </summary>
    public static readonly IoPointType LeftSafetyDoorInterlock = new("LeftSafetyDoorInterlock", "左安全门禁");

    /// <summary>
    /// 右安全门禁
    /// </summary>
    public static readonly IoPointType RightSafetyDoorInterlock = new("RightSafetyDoorInterlock", "右安全门禁");

    /// <summary>
    /// 上料定位气缸1
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl1 = new("LoadingPositionCyl1", "上料定位气缸1");

    /// <summary>
    /// 上料定位气缸2
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl2 = new("LoadingPositionCyl2", "上料定位气缸2");

    /// <summary>
    /// 上料定位气缸3
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl3 = new("LoadingPositionCyl3", "上料定位气缸3");

    /// <summary>
    /// 上料定位气缸4
    /// </summary>
    public static readonly IoPointType LoadingPositionCyl4 = new("LoadingPositionCyl4", "上料定位气缸4");

    /// <summary>
    /// 视觉检测料盘定位1
    /// </summary>
    public static readonly IoPointType VisionTrayPosition1 = new("VisionTrayPosition1", "视觉检测料盘定位1");

    /// <summary>
    /// 视觉检测料盘定位2
    /// </summary>
    public static readonly IoPointType VisionTrayPosition2 = new("VisionTrayPosition2", "视觉检测料盘定位2");

    /// <summary>
    /// 横移取料盘上下气缸1A
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl1A = new("TraversePickUpDownCyl1A", "横移取料盘上下气缸1A");

    /// <summary>
    /// 横移取料盘上下气缸2A
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl2A = new("TraversePickUpDownCyl2A", "横移取料盘上下气缸2A");

    /// <summary>
    /// 横移取料盘上下气缸3A
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl3A = new("TraversePickUpDownCyl3A", "横移取料盘上下气缸3A");

    /// <summary>
    /// 横移取料盘夹爪气缸1A
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl1A = new("TraversePickGripCyl1A", "横移取料盘夹爪气缸1A");

    /// <summary>
    /// 横移取料盘夹爪气缸2A
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl2A = new("TraversePickGripCyl2A", "横移取料盘夹爪气缸2A");

    /// <summary>
    /// 横移取料盘夹爪气缸3A
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl3A = new("TraversePickGripCyl3A", "横移取料盘夹爪气缸3A");

    /// <summary>
    /// 横移取料盘上下气缸1B
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl1B = new("TraversePickUpDownCyl1B", "横移取料盘上下气缸1B");

    /// <summary>
    /// 横移取料盘上下气缸2B
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl2B = new("TraversePickUpDownCyl2B", "横移取料盘上下气缸2B");

    /// <summary>
    /// 横移取料盘上下气缸3B
    /// </summary>
    public static readonly IoPointType TraversePickUpDownCyl3B = new("TraversePickUpDownCyl3B", "横移取料盘上下气缸3B");

    /// <summary>
    /// 横移取料盘夹爪气缸1B
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl1B = new("TraversePickGripCyl1B", "横移取料盘夹爪气缸1B");

    /// <summary>
    /// 横移取料盘夹爪气缸2B
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl2B = new("TraversePickGripCyl2B", "横移取料盘夹爪气缸2B");

    /// <summary>
    /// 横移取料盘夹爪气缸3B
    /// </summary>
    public static readonly IoPointType TraversePickGripCyl3B = new("TraversePickGripCyl3B", "横移取料盘夹爪气缸3B");

    /// <summary>
    /// 标记右盘定位
    /// </summary>
    public static readonly IoPointType MarkingRightTrayPosition = new("MarkingRightTrayPosition", "标记右盘定位");

    /// <summary>
    /// 标记左盘定位
    /// </summary>
    public static readonly IoPointType MarkingLeftTrayPosition = new("MarkingLeftTrayPosition", "标记左盘定位");
    
    /// <summary>
    /// 左油墨阀门
    /// </summary>
    public static readonly IoPointType LeftInkValve = new("LeftInkValve", "左油墨阀门");

    /// <summary>
    /// 右油墨阀门
    /// </summary>
    public static readonly IoPointType RightInkValve = new("RightInkValve", "右油墨阀门");
    
    /// <summary>
    /// 相机1触发
    /// </summary>
    public static readonly IoPointType Camera1Trigger = new("Camera1Trigger", "相机1触发");

    /// <summary>
    /// 相机2触发
    /// </summary>
    public static readonly IoPointType Camera2Trigger = new("Camera2Trigger", "相机2触发");

    /// <summary>
    /// 相机3触发
    /// </summary>
    public static readonly IoPointType Camera3Trigger = new("Camera3Trigger", "相机3触发");

    /// <summary>
    /// 相机4触发
    /// </summary>
    public static readonly IoPointType Camera4Trigger = new("Camera4Trigger", "相机4触发");

    /// <summary>
    /// 光源触发1
    /// </summary>
    public static readonly IoPointType LightSourceTrigger1 = new("LightSourceTrigger1", "光源触发1");

    /// <summary>
    /// 光源触发2
    /// </summary>
    public static readonly IoPointType LightSourceTrigger2 = new("LightSourceTrigger2", "光源触发2");

    /// <summary>
    /// 光源触发5
    /// </summary>
    public static readonly IoPointType LightSourceTrigger5 = new("LightSourceTrigger5", "光源触发5");

    /// <summary>
    /// 光源触发6
    /// </summary>
    public static readonly IoPointType LightSourceTrigger6 = new("LightSourceTrigger6", "光源触发6");

    /// <summary>
    /// 光源触发9
    /// </summary>
    public static readonly IoPointType LightSourceTrigger9 = new("LightSourceTrigger9", "光源触发9");

    /// <summary>
    /// 光源触发10
    /// </summary>
    public static readonly IoPointType LightSourceTrigger10 = new("LightSourceTrigger10", "光源触发10");

    /// <summary>
    /// 光源触发13
    /// </summary>
    public static readonly IoPointType LightSourceTrigger13 = new("LightSourceTrigger13", "光源触发13");

    /// <summary>
    /// 光源触发14
    /// </summary>
    public static readonly IoPointType LightSourceTrigger14 = new("LightSourceTrigger14", "光源触发14");
    
    /// <summary>
    /// 红灯
    /// </summary>
    public static readonly IoPointType RedLight = new("RedLight", "红灯");

    /// <summary>
    /// 黄灯
    /// </summary>
    public static readonly IoPointType YellowLight = new("YellowLight", "黄灯");

    /// <summary>
    /// 绿灯
    /// </summary>
    public static readonly IoPointType GreenLight = new("GreenLight", "绿灯");

    /// <summary>
    /// 蜂鸣器
    /// </summary>
    public static readonly IoPointType Buzzer = new("Buzzer", "蜂鸣器");
}
