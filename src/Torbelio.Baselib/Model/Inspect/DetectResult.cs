using System.ComponentModel.DataAnnotations;

namespace Torbelio.Baselib.Model.Inspect;

/// <summary>
/// 缺陷检测结果数据模型抽象基类
/// </summary>
public abstract class DetectResult
{
    /// <summary>
    /// 主键
    /// </summary>
    [Key]
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    /// <summary>
    /// 用于EF Core反序列化的无参构造函数，不应在业务代码中使用
    /// </summary>
    public DetectResult()
    {
        // This sets TrayId to empty so the non-nullable property is never null; WorkstationId and
        // WorkpieceIndex stay at 0.
        TrayId = string.Empty;
    }

    /// <summary>
    /// 初始化检测结果实例
    /// </summary>
    /// <param name="workstationId">工位ID</param>
    /// <param name="trayId">料盘ID</param>
    /// <param name="workpieceIndex">检测物编号</param>
    public DetectResult(int workstationId, string trayId, int workpieceIndex)
    {
        // trayId is stored as given, with no check for null.
        WorkstationId = workstationId;
        TrayId = trayId;
        WorkpieceIndex = workpieceIndex;
    }

    /// <summary>
    /// 工位ID
    /// </summary>
    public int WorkstationId { get; set; }

    /// <summary>
    /// 料盘ID
    /// </summary>
    public string TrayId { get; set; }

    /// <summary>
    /// 检测物编号
    /// </summary>
    public int WorkpieceIndex { get; set; }
}
