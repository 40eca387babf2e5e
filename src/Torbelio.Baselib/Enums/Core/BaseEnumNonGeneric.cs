/*
 * Base for class-style enums. Each constructed member adds itself to one shared static list.
 * Lookups filter that list by runtime type, then by Code or Value, and return the first match or
 * null.
 */
using System.Runtime.CompilerServices;

namespace Torbelio.Baselib.Enums.Core;

/// <summary>
/// 枚举基类：每个成员在构造时登记，可按编码、数值查找
/// </summary>
public abstract class BaseEnum
{
    private static readonly List<BaseEnum> Members = [];

    public string Code { get; }
    public string Desc { get; }
    public int Value { get; }

    protected BaseEnum(string code, string desc) : this(code, desc, 0)
    {
    }

    protected BaseEnum(string code, string desc, int value)
    {
        Code = code;
        Desc = desc;
        Value = value;
        lock (Members) Members.Add(this);
    }

    /// <summary>
    /// 类型 T 的全部成员，按声明顺序
    /// </summary>
    public static IReadOnlyList<T> All<T>() where T : BaseEnum => All(typeof(T)).Cast<T>().ToList();

    public static T? OfValue<T>(int value) where T : BaseEnum => All<T>().FirstOrDefault(m => m.Value == value);

    public static T? OfCode<T>(string? code) where T : BaseEnum => (T?)OfCode(typeof(T), code);

    public static BaseEnum? OfCode(Type type, string? code) => All(type).FirstOrDefault(m => m.Code == code);

    private static List<BaseEnum> All(Type type)
    {
        // Running the type's static constructor first creates its static readonly members before
        // filtering. Without it, a type never touched yet would yield an empty list.
        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        lock (Members) return Members.Where(type.IsInstanceOfType).ToList();
    }

    public override string ToString() => Desc;
}
