using OpenCvSharp;

using Serilog;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Torbelio.Baselib.Model.Motion
{
    /// <summary>
    /// Contract for a digital IO device. ReadIoState returns a nullable bool, so a read error
    /// (null) stays distinct from an inactive signal (false).
    /// </summary>
    public interface IIoController
    {
        /// <summary>
        /// IO状态改变事件（参数：IO名称，旧状态，新状态）
        /// </summary>
        event Action<string, bool, bool>? IoStateChangedEvent;
        /// <summary>
        /// 初始化IO设备
        /// </summary>
        /// <returns>初始化是否成功</returns>
        bool Initialize();
        /// <summary>
        /// 读取指定IO的状态
        /// </summary>
        /// <param name="ioName">IO名称</param>
        /// <param name="timeoutMs">超时时间(ms)</param>
        /// <returns>IO状态(true激活/false未激活/null错误)</returns>
        bool? ReadIoState(string ioName, int timeoutMs = 5000);
        /// <summary>
        /// 写入单个输出IO状态
        /// </summary>
        /// <param name="ioName">输出IO名称</param>
        /// <param name="state">目标状态(true激活/false未激活)</param>
        /// <returns>写入是否成功</returns>
        bool WriteState(string ioName, bool state);
        /// <summary>
        /// 批量写入输出IO状态
        /// </summary>
        /// <param name="isStates">键值对集合[IO名称, 目标状态]</param>
        /// <returns>批量写入是否成功</returns>
        bool BatchWriteState(Dictionary<string, bool> isStates);
        /// <summary>
        /// 写入多个输出IO状态
        /// </summary>
        /// <param name="ioStates">输出IO状态字典（IO名称-目标状态）</param>
        /// <returns>批量写入是否成功</returns>
        bool WriteMultipleState(Dictionary<string, bool> ioStates);
        /// <summary>
        /// 读取所有输入IO状态
        /// </summary>
        /// <returns>输入IO名称->状态映射</returns>
        Dictionary<string, bool> ReadAllInputStates();
        /// <summary>
        /// 读取所有输出IO状态
        /// </summary>
        /// <returns>输出IO名称->状态映射</returns>
        Dictionary<string, bool> ReadAllOutputStates();
        /// <summary>
        /// 读取IO状态，自动判断读取缓存或实时
        /// </summary>
        /// <param name="ioName">IO名称</param>
        bool ReadState(string ioName);
        /// <summary>
        /// 实时读取IO状态
        /// </summary>
        /// <param name="ioName">IO名称</param>
        bool ReadTimeState(string ioName);
        /// <summary>
        /// 逻辑或任一未触发
        /// </summary>
        /// <param name="ioNames">IO名称集合</param>
        bool ReadAnyTrue(HashSet<string> ioNames);
        /// <summary>
        /// 逻辑或任一未触发，实时读IO
        /// </summary>
        /// <param name="ioNames">IO名称集合</param>
        bool RealTimeReadAnyTrue(HashSet<string> ioNames);
        /// <summary>
        /// 逻辑或任一触发
        /// </summary>
        /// <param name="ioNames">IO名称集合</param>
        bool ReadAnyFalse(HashSet<string> ioNames);
        /// <summary>
        /// 逻辑且任一触发
        /// </summary>
        /// <param name="ioNames">IO名称集合</param>
        bool ReadAllTrue(HashSet<string> ioNames);

        /// <summary>
        /// IO状态改变事件处理程序
        /// </summary>
        /// <param name="ioName">IO名称</param>
        /// <param name="oldState">旧状态</param>
        /// <param name="newState">新状态</param>
        void OnIoStateChangedEvent(string ioName, bool oldState, bool newState);

        /// <summary>
        /// 模拟IO状态改变
        /// </summary>
        /// <param name="ioName">要改变的IO名称</param>
        /// <param name="flag">True = 激活电平，false = 低电平</param>
        void SimulateIoChange(string ioName, bool flag);
    }
    /// <summary>
    /// 运动控制接口
    /// 定义了所有运动控制操作的标准接口
    /// </summary>
    public interface IMotion
    {
        /// <summary>
        /// Takes axis names without a module name, unlike the single-axis moves. With the defaults,
        /// this traces one circle of radius 2 at speed 20 with arcDir 0.
        /// </summary>
        Task<bool> DrawCircle(string axisXName, string axisYName, double circleCenterX, double circleCenterY, double radius = 2, int circleCount = 1, ushort arcDir = 0, double speed = 20);
        /// <summary>
        /// The IO controller is passed in here, so it must exist before motion is initialized.
        /// </summary>
        Task<bool> Initialize(IIoController ioController);
        /// <summary>
        /// Counterpart of Initialize; returns whether teardown succeeded.
        /// </summary>
        Task<bool> Deinitialize();
        Task<bool> StopAxis(string moduleName, string axisName);
        Task<bool> StopAllAxis();
        /// <summary>
        /// Kept separate from StopAllAxis so callers can choose an emergency stop over a normal
        /// stop.
        /// </summary>
        Task<bool> EmergencyStop();
        /// <summary>
        /// Distance is an offset from the current position, while MoveAbsolute takes a target
        /// position.
        /// </summary>
        Task<bool> MoveRelative(string moduleName, string axisName, double distance, double speed);
        Task<bool> MoveAbsolute(string moduleName, string axisName, double position, double speed);
        Task<bool> HomeAxis(string moduleName, string axisName, double speed);
        /// <summary>
        /// Keys are axis names and a dictionary holds each key once, so an axis gets at most one
        /// motion per call. An empty dictionary requests no motion.
        /// </summary>
        Task<bool> MoveMultipleRelative(Dictionary<string, (double distance, double speed)> axisMotions);
        Task<bool> MoveMultipleAbsolute(Dictionary<string, (double distance, double speed)> axisMotions);
        /// <summary>
        /// Enable, disable and alarm calls are synchronous and report success as a bool, unlike the
        /// awaitable moves.
        /// </summary>
        bool EnableAxis(string axisName);
        bool DisableAxis(string axisName);
        bool EnableAllAxes();
        bool DisableAllAxes();
        bool ClearAlarm(string axisName);
        bool ClearAllAxisAlarms();
        /// <summary>
        /// Query results are nullable, so callers must handle null apart from false or zero.
        /// </summary>
        double? GetAxisCurrentPosition(string moduleName, string axisName);
        bool? IsAxisInMotion(string moduleName, string axisName);
        bool? IsAxisReady(string moduleName, string axisName);
        bool? IsAxisEnabled(string moduleName, string axisName);
        /// <summary>
        /// Takes only an axis name, like the enable and alarm methods.
        /// </summary>
        bool? HasAxisAlarm(string axisName);
        bool IsInitialized { get; }
    }
}
