/*
 * Country record with an id, a Chinese name, a code and a flag emoji, plus a factory for a
 * constant starter list.
 */
namespace Torbelio.Baselib.Model.Common;

/// <summary>
/// 国家
/// </summary>
public class Country
{
    /// <summary>
    /// 数据库唯一id，初始化字典表使用此id创建
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 中文国家名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 国家码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// emoji表情
    /// </summary>
    public string FlagEmoji { get; set; }

    /// <summary>
    /// Formats as the name followed by the code in parentheses, for example 中国 (CN).
    /// </summary>
    public override string ToString()
    {
        return $"{Name} ({Code})";
    }

    /// <summary>
    /// 准备一些常用的国家
    /// </summary>
    public static List<Country> CommonCountries()
    {
        // Builds a new list of eight entries with ids 1 to 8 on every call, so callers may modify
        // it without affecting later calls.
        return
        [
            new Country { Id = 1, Name = "中国", Code = "CN", FlagEmoji = "🇨🇳" },
            new Country { Id = 2, Name = "美国", Code = "US", FlagEmoji = "🇺🇸" },
            new Country { Id = 3, Name = "日本", Code = "JP", FlagEmoji = "🇯🇵" },
            new Country { Id = 4, Name = "德国", Code = "DE", FlagEmoji = "🇩🇪" },
            new Country { Id = 5, Name = "英国", Code = "GB", FlagEmoji = "🇬🇧" },
            new Country { Id = 6, Name = "法国", Code = "FR", FlagEmoji = "🇫🇷" },
            new Country { Id = 7, Name = "俄罗斯", Code = "RU", FlagEmoji = "🇷🇺" },
            new Country { Id = 8, Name = "澳大利亚", Code = "AU", FlagEmoji = "🇦🇺" }
        ];
    }
}
