/*
 * Holds one login attempt: who logged in, when, with which role, the outcome and an optional error
 * message, plus a one-line text form.
 */
using Torbelio.Baselib.Enums.User;

namespace Torbelio.Baselib.Model.UserInfo;

public class LoginLog
{
    public int Id { get; set; }
    public string Username { get; set; }
    public DateTime LoginTime { get; set; }
    public LoginResult Result { get; set; }
    public required RoleType Role { get; set; }
    public string? ErrorMessage { get; set; } // Nullable for non-error cases

    public override string ToString() => $"[{LoginTime:yyyy-MM-dd HH:mm:ss}] 用户: {Username}, 角色: {Role.Code}, 结果: {Result}";
}
