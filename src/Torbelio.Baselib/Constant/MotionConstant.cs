namespace Torbelio.Baselib.Constant;

/// <summary>
/// 运动模块常数
/// </summary>
public class MotionConstant
{
    public const double ABSOLUTE_POSITION_TOLERANCE = 0.05; // 绝对位置容差
    // 轴到位检测轮询间隔(微秒, μs): 每次查询当前位置 + 状态之间等待时长
    public const int WAIT_AXIS_STOP_TIME = 800000;// 800 毫秒

    // 轴到位后重复确认窗口(μs): 收到 done 后再观察这段时间,期间位置不再移动才算稳定
    public const int WAIT_AXIS_OK_TIME = 800000;// 800 毫秒
}
