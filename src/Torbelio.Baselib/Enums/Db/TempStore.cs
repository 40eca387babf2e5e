using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Db;

/// <summary>
/// 临时存储模式枚举
/// </summary>
public class TempStore(string code,string desc) : BaseEnum(code, desc)
{
    /// <summary>
    /// 默认值：使用编译时设置或默认值
    /// </summary>
    public static readonly TempStore Default = new TempStore("DEFAULT", "使用默认编译配置");

    /// <summary>
    /// 文件存储：将临时数据写入磁盘文件
    /// </summary>
    public static readonly TempStore File = new TempStore("FILE", "使用磁盘文件存储临时数据");

    /// <summary>
    /// 内存存储：将临时数据保留在内存中以获得更好的性能
    /// </summary>
    public static readonly TempStore Memory = new TempStore("MEMORY", "使用内存存储临时数据，性能好");
}
