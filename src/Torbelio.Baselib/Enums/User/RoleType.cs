/*
 * Declares the four user roles and maps reserved usernames to a role.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.User;

public class RoleType:BaseEnum
{
    private RoleType(string code, string desc) : base(code, desc)
    {
    }
    
    /// <summary>
    /// Matching is case-insensitive through ToLower, so "Admin" gives Admin and any other name
    /// gives defaultValue. Operator is reached only through defaultValue, and a null username
    /// throws.
    /// </summary>
    public static RoleType OfUsername(string username, RoleType defaultValue)
    {
        return username.ToLower() switch
        {
            "superuser" =>RoleType.SuperUser,
            "root" => RoleType.Root,
            "admin" => RoleType.Admin,
            _ => defaultValue
        };
    }
    public static readonly RoleType Root = new(nameof(Root), "超级管理员");
    public static readonly RoleType Admin = new(nameof(Admin), "系统管理员");
    public static readonly RoleType Operator = new(nameof(Operator), "操作员");
    public static readonly RoleType SuperUser= new(nameof(SuperUser), "超级用户");

}
