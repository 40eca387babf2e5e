using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
/// How buffered frames are taken from the output queue. Choosing one changes whether old frames are
/// kept or dropped.
/// </summary>
public class GrabStrategy(string code, string desc) : BaseEnum(code, desc)
{
    #region 静态实例
    /// <summary>
    /// 顺序获取图像。
    /// 从输出队列中取出 FIFO 中第一个缓冲区，只有当该缓冲区从通道输出其状态后，SDK 才会继续将下一个缓冲区发送到输出队列。
    /// </summary>
    public static readonly GrabStrategy OneByOne = new("OneByOne", "一帧一帧获取");

    /// <summary>
    /// 只获取最新的一张图像。
    /// 每次从输出队列中仅取出 FIFO 中备用缓冲区里最新的一个，并清空队列里所有旧缓冲区的数据。
    /// </summary>
    public static readonly GrabStrategy LatestImagesOnly = new("LatestImagesOnly", "获取最新一帧图像");

    /// <summary>
    /// 多帧图像模式
    /// 从输出队列中取出 FIFO 中备用缓冲区里最新的多张图像，保留一帧完整的图像，其余旧缓冲区将被移到收集队列中。
    /// </summary>
    public static readonly GrabStrategy LatestImages = new("LatestImages", "获取最新多帧图像");

    /// <summary>
    /// 获取下一张图像。
    /// 忽略输出队列中已有的图像，等待相机输出新的图像。
    /// </summary>
    public static readonly GrabStrategy UpcomingImage = new("UpcomingImage", "等待下一帧图像");
    #endregion
}
