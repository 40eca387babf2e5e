namespace Torbelio.Baselib.Model.Common;

/// <summary>
/// 通用事件类，用于Messenger消息传输
/// </summary>
public class Event
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public Event(
        int id,
        string name,
        string source,
        int channel = 0,
        int deviceId = 0,
        string? description = null,
        Dictionary<string, object>? extra = null)
    {
        // Optional parameters default to channel 0, device 0, and a null description and extra.
        Id = id;
        Name = name;
        Source = source;
        Channel = channel;
        DeviceId = deviceId;
        Description = description;
        Extra = extra;
        // Stamped in UTC at construction, unlike Result, which uses local time. Convert before
        // comparing the two.
        Timestamp = DateTime.UtcNow;
    }

    /// <summary>
    /// 事件ID（建议使用UI阶段枚举，便于UI准确识别）
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 事件名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 事件产生时间（默认为UTC当前时间）
    /// </summary>
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// 事件描述，便于日志和界面展示
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// 事件源（如模块名、设备名等）
    /// </summary>
    public string Source { get; set; }

    /// <summary>
    /// 扩展/备用通道编号（如1号、2号等）
    /// </summary>
    public int Channel { get; set; }

    /// <summary>
    /// 设备ID，区分不同设备
    /// </summary>
    public int DeviceId { get; set; }

    /// <summary>
    /// 扩展信息（可存储额外参数）
    /// </summary>
    public Dictionary<string, object>? Extra { get; set; }
}
