namespace Torbelio.Baselib.Enums.Core;

/// <summary>
/// 可由其它取值解析出成员的枚举：ToEnumMember 返回该取值对应的成员，无法解析时返回 null
/// </summary>
public interface CanParseValue<T>
{
    static abstract T? ToEnumMember(string value);
}
