/*
 * Enumerates the message kinds as a closed set of BaseEnum instances, each with a code, a Chinese
 * description and an AutoSendNotice flag. The constructor is private and the class is sealed, so
 * the static fields below are the only instances that can exist. Every instance passes 0 as the
 * base value, so the number does not tell them apart. Fields are grouped into system control,
 * inspection, marking, axis motion, camera and optics, recipes, sensors, material flow and login.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Message;

/// <summary>
/// 消息类型
/// </summary>
public sealed class MessageType : BaseEnum
{
    /// <summary>
    /// Set once in the constructor and read-only afterwards. It is true only for the instances that
    /// pass true.
    /// </summary>
    public bool AutoSendNotice { get; }

    /// <summary>
    /// The third argument defaults to false, so any instance declared with just a code and
    /// description gets AutoSendNotice false.
    /// </summary>
    private MessageType(string code, string desc, bool autoSendNotice = false)
        : base(code, desc, 0)
    {
        AutoSendNotice = autoSendNotice;
    }
    
    /// <summary>
    /// Unknown, CommonResponse, Test and Exception all pass false explicitly.
    /// </summary>
    public static readonly MessageType Unknown = new("Unknown", "未知", false);

    public static readonly MessageType CommonResponse = new("CommonResponse", "通用响应", false);

    public static readonly MessageType Test = new("Test", "测试", false);

    /// <summary>
    /// Exception passes false. CameraException, further down, omits the flag and gets the same
    /// false value.
    /// </summary>
    public static readonly MessageType Exception = new("Exception", "异常", false);

    // 系统状态
    public static readonly MessageType SystemStatus = new("SystemStatus", "系统状态", false);

    // 系统操作
    public static readonly MessageType SystemOperation = new("SystemOperation", "系统操作", true);

    // 清理统计数据
    public static readonly MessageType ClearStatistics = new("ClearStatistics", "清理统计数据", false);

    /// <summary>
    /// Notice omits the flag and so takes the false default, like the other two-argument entries.
    /// </summary>
    public static readonly MessageType Notice = new("Notice", "通知");

    // 清除检测异常
    public static readonly MessageType ClearAlarm = new("ClearAlarm", "清除警报", true);

    // 托盘检测
    public static readonly MessageType InspectionStart = new("InspectionStart", "托盘检测开始", true);

    // 工件检测结果
    public static readonly MessageType InspectionResult = new("InspectionResult", "单个工件检测结果", false);

    // 工件检测结果UI显示
    public static readonly MessageType InspectionResultUi = new("InspectionResultUi", "单个工件检测结果UI显示", true);

    /// <summary>
    /// InspectionComplete sets the flag. InspectionResult above leaves it false, while its UI
    /// counterpart InspectionResultUi sets it true, so InspectionResult is the only inspection
    /// entry without it.
    /// </summary>
    public static readonly MessageType InspectionComplete = new("InspectionComplete", "托盘检测完成", true);

    /// <summary>
    /// The three photo stages, start, complete and grabbed, each have their own code, and all of
    /// them set the flag.
    /// </summary>
    public static readonly MessageType InspectionTakePhotoStart =
        new("InspectionTakePhotoStart", "开始拍摄检测照片", true);

    public static readonly MessageType InspectionTakePhotoComplete =
        new("InspectionTakePhotoComplete", "完成拍摄检测照片", true);

    public static readonly MessageType InspectionTakePhotoGrabbed =
        new("InspectionTakePhotoGrabbed", "已抓取拍摄的检测照片", true);

    public static readonly MessageType SaveInspectionImage = new("SaveInspectionImage", "保存检测图像", true);

    // 标记准备
    public static readonly MessageType MarkingPrepare = new("MarkingPrepare", "标记准备", true);

    /// <summary>
    /// MarkingPrepare, MarkingStart, MarkingResult and MarkingComplete all set the flag.
    /// </summary>
    public static readonly MessageType MarkingStart = new("MarkingStart", "标记开始", true);

    // 标记头标记结果
    public static readonly MessageType MarkingResult = new("MarkingResult", "标记结果", true);

    public static readonly MessageType MarkingComplete = new("MarkingComplete", "标记完成", true);

    // 轴归零
    public static readonly MessageType AxisHome = new("AxisHome", "轴归零", true);

    // 轴移动到位置
    public static readonly MessageType AxisMove = new("AxisMove", "轴运动", true);

    // 轴停止
    public static readonly MessageType AxisStop = new("AxisStop", "轴停止", true);

    // 轴已停止
    public static readonly MessageType AxisStopped = new("AxisStopped", "轴已停止", true);

    // 托盘移动到位置
    public static readonly MessageType TrayMove = new("TrayMove", "托盘运动", true);

    // 相机异常
    public static readonly MessageType CameraException = new("CameraException", "相机异常");

    // 设置相机参数
    public static readonly MessageType CameraParameterSet = new("CameraParameterSet", "设置相机参数", true);

    // 执行相机操作
    public static readonly MessageType CameraOperateCommand = new("CameraOperateCommand", "相机操作指令", true);

    // 抓取模块参数提取照片
    public static readonly MessageType TemplateExtractPhotoGrabbed =
        new("TemplateExtractPhotoGrabbed", "模块参数提取照片已抓取", true);

    // 抓取光学检测照片
    public static readonly MessageType OpticalDetectPhotoGrabbed =
        new("OpticalDetectPhotoGrabbed", "模板光学检测照片已抓取", true);

    // 抓取托盘浏览照片
    public static readonly MessageType TrayBrowsePhotoGrabbed =
        new("TrayBrowsePhotoGrabbed", "托盘浏览照片已抓取", true);

    // 抓拍照片
    public static readonly MessageType Snapshot = new("Snapshot", "抓拍照片", true);

    // 光学检测指令
    public static readonly MessageType OpticsDetect = new("OpticsDetect", "光学检测", true);

    // 光学检测结果
    public static readonly MessageType OpticalDetectResult = new("OpticalDetectResult", "光学检测结果", true);

    // 执行配方操作指令
    public static readonly MessageType RecipeOperateCommand = new("RecipeOperation", "配方操作指令", true);

    // 设置当前配方
    public static readonly MessageType SetCurrentRecipe = new("SetCurrentRecipe", "设置当前配方", true);

    // 计算模块尺寸大小
    public static readonly MessageType CalculateTemplateSize = new("CalculateTemplateSize", "计算托盘尺寸", true);

    // 检测工位传感器
    public static readonly MessageType InspectWorkstationSensor = new("InspectWorkstationSensor", "检测工位传感器");

    // 标记工位传感器
    public static readonly MessageType MarkingWorkstationSensor = new("MarkingWorkstationSensor", "标记工位传感器");

    // 系统传感器
    public static readonly MessageType SystemSensor = new("SystemSensor", "系统传感器");

    // 运输传感器
    public static readonly MessageType TransportSensor = new("TransportSensor", "运输传感器");

    // 下料传感器
    public static readonly MessageType UnloadingSensor = new("UnloadingSensor", "下料传感器");

    /// <summary>
    /// MuteBuzzer sits among the sensor types and, like them, omits the flag, so every sensor entry
    /// here has AutoSendNotice false.
    /// </summary>
    public static readonly MessageType MuteBuzzer = new("MuteBuzzer", "蜂鸣器静音");

    // 上料传感器
    public static readonly MessageType LoadingSensor = new("LoadingSensor", "上料传感器");

    // 模组料仓传感器
    public static readonly MessageType MaterialPreparationSensor = new("MaterialPreparationSensor", "备料传感器");

    // 物料流转完成
    public static readonly MessageType LoadingComplete = new("LoadingComplete", "上料完成", true);

    /// <summary>
    /// The four material completion types, loading, preparation, transport and unloading, all set
    /// the flag, unlike the sensor types.
    /// </summary>
    public static readonly MessageType PreparationComplete = new("PreparationComplete", "备料完成", true);

    public static readonly MessageType TransportComplete = new("TransportComplete", "运输完成", true);

    public static readonly MessageType UnloadingComplete = new("UnloadingComplete", "下料完成", true);

    /// <summary>
    /// LoginResult sets the flag, while LoginRequest below omits it and stays false.
    /// </summary>
    public static readonly MessageType LoginResult = new("LoginResult", "登录完成", true);

    public static readonly MessageType LoginRequest = new("LoginRequest", "登录请求");
}
