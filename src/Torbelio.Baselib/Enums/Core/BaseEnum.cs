using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Torbelio.Baselib.Enums.Core;

/// <summary>
/// 基类型
/// </summary>
public abstract class BaseEnum<T> : BaseEnum where T : BaseEnum<T>
{
    protected BaseEnum(string code, string desc) : base(code, desc)
    {
        // Every member adds itself to the lookup list as it is built, so each static readonly
        // field of a subclass becomes findable once that subclass's statics have run. Any instance
        // built later is added too, even one whose code already exists.
        AddMember((T)this);
    }

    #region 与字段操作有关

    /// <summary>
    /// 根据 Code 寻找 Member
    /// </summary>
    /// <param name="code">枚举项的编码</param>
    /// <returns>如果没找到则返回 null</returns>
    public static T? FindMemberByStr(string? code)
    {
        // A null or empty code returns null without searching.
        if (string.IsNullOrEmpty(code))
            return default;

        // T's static fields add its members, so they must have run before the search.
        RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        // The match is ordinal and case-sensitive, and the first match wins, so with duplicate
        // codes the member registered first is returned.
        var res = MemberList.FirstOrDefault(m => m.Code == code);

        if (res is null && typeof(T).GetInterface(typeof(CanParseValue<>).Name) is not null)
            res = MemberList.FirstOrDefault(m =>
            {
                // 这一步严重影响性能
                var parseMethod = typeof(T).GetMethod(
                    nameof(CanParseValue<int>.ToEnumMember),
                    BindingFlags.Static | BindingFlags.Public,
                    new[] { typeof(string) }
                );

                // Only the member that the parse method returns for this code matches.
                var result = parseMethod!.Invoke(null, [code]);
                return ReferenceEquals(result, m);
            });

        return res;
    }


    /// <summary>
    /// 根据 Code 寻找 Member
    /// </summary>
    /// <param name="code">枚举项的编码</param>
    /// <returns>如果没找到则抛出 NullReferenceException</returns>
    public static T FindMemberByCode(string code)
    {
        // Empty input throws the same exception and message as a failed lookup, so callers see one
        // failure shape.
        if (string.IsNullOrEmpty(code))
            throw new NullReferenceException($"The enum type `{typeof(T)}` has no member `{code}`");
        return FindMemberByStr(code) ??
               throw new NullReferenceException($"The enum type `{typeof(T)}` has no member `{code}`");
    }


    /// <summary>
    /// Each closed type T gets its own list, because static fields are per generic instantiation.
    /// </summary>
    private static readonly List<T> MemberList = [];

    private static void AddMember(T member)
    {
        MemberList.Add(member);
    }

    #endregion
}
