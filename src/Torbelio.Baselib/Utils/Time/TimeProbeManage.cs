using System.Collections.Concurrent;
using Torbelio.Baselib.Enums.Common;

namespace Torbelio.Baselib.Utils.Time;

/// <summary>
/// 全局计时器管理服务（单例）
/// 用于统一创建、管理、缓存 TimeProbe 计时器实例
/// 适用于长期运行的计时器，如前端进度条、持续计时、统计监控等场景
/// 注意：一次性计时器（短任务）不要用这个，直接使用 new TimeProbe()
/// </summary>
public sealed class TimeProbeManage
{
    /// <summary>
    /// 线程安全的并发字典
    /// Key：计时器唯一标识
    /// Value：TimeProbe 实例
    /// </summary>
    private readonly ConcurrentDictionary<string, TimeProbe> _probes = new();

    /// <summary>
    /// 私有构造方法
    /// 禁止外部直接创建管理器实例，保证全局单例
    /// </summary>
    private TimeProbeManage()
    {
    }

    /// <summary>
    /// 延迟初始化的全局单例实例
    /// 线程安全，多线程同时访问也只会创建一次
    /// </summary>
    private static readonly Lazy<TimeProbeManage>
        _instance = new(() => new TimeProbeManage());


    /// <summary>
    /// 获取全局唯一的 TimeProbeManage 实例
    /// </summary>
    public static TimeProbeManage Instance => _instance.Value;

    /// <summary>
    /// 获取所有已创建的计时器 ID 列表
    /// 只读，不可修改
    /// </summary>
    public IEnumerable<string> AllProbeIds => _probes.Keys;

    /// <summary>
    /// 获取或创建命名计时器
    /// 若计时器已存在，直接返回；
    /// 若不存在，自动创建并纳入管理
    /// </summary>
    /// <param name="probeName">计时器唯一名称</param>
    /// <param name="isNew"></param>
    /// <param name="timeUnit"> 时间单位，数据初始化</param>
    /// <returns>对应名称的 TimeProbe 计时器实例</returns>
    public TimeProbe GetProbe(string probeName, bool isNew = true, TimeUnit? timeUnit = null)
    {
        // With isNew true, the default, a fresh probe is returned and never stored, so it is
        // absent from AllProbeIds and cannot be removed; only isNew false shares one cached probe
        // per name. On a cache hit timeUnit is ignored.
        return isNew ? new TimeProbe(probeName, timeUnit) : _probes.GetOrAdd(probeName, name => new TimeProbe(name, timeUnit));
    }

    /// <summary>
    /// 手动移除计时器
    /// 长时间不使用的计时器可移除，释放内存
    /// </summary>
    /// <param name="probeId">计时器名称</param>
    /// <param name="probe"></param>
    /// <returns>是否移除成功</returns>
    public bool RemoveProbe(string probeId, out TimeProbe? probe)
    {
        // Returns false and sets probe to null when no probe has that name.
        return _probes.TryRemove(probeId, out probe);
    }


    /// <summary>
    /// 清空所有计时器
    /// 适合系统重置、程序退出时调用，完全释放资源
    /// </summary>
    public void Clear()
    {
        // Callers that already hold a probe keep using it; only the registry forgets it.
        _probes.Clear();
    }
}
