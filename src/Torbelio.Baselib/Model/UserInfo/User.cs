/*
 * Models an account: a required username and password hash, a status that starts enabled, and a
 * role that can be assigned or derived.
 */
using Torbelio.Baselib.Enums.User;

namespace Torbelio.Baselib.Model.UserInfo;

public class User
{
    private RoleType? _roleType;

    /// <summary>
    /// 获取或设置用户名，这是一个必填属性
    /// </summary>
    public required string Username { get; set; }

    /// <summary>
    /// 获取或设置用户的密码哈希值，必须提供该值
    /// </summary>
    public required string PasswordHash { get; set; }

    public RoleType Role
    {
        // While no role is assigned, every read recomputes one via RoleType.OfUsername(Username,
        // RoleType.Operator).
        get => _roleType ?? RoleType.OfUsername(Username, RoleType.Operator);
        set => _roleType = value;
    }

    public UserStatus Status { get; set; } = UserStatus.Enabled;

    /// <summary>
    /// 克隆用户（所有字段均为值或不可变引用）
    /// </summary>
    public User Clone() => (User)MemberwiseClone();
}
