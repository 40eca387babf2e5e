namespace Torbelio.Baselib.Enums.Core;

/// <summary>
/// 可由其它取值解析出成员的枚举
/// </summary>
public interface CanParseValue<T>
{
    static abstract bool? ToEnumMember(string value);
}
