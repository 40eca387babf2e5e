/*
 * Lists login-related actions: log in, log out, automatic login and re-login. The private
 * constructor keeps the set closed.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.User;

public class LoginAction : BaseEnum
{
    private LoginAction(string code, string desc) : base(code, desc)
    {
    }

    public static readonly LoginAction Login = new(nameof(Login), "登录");
    public static readonly LoginAction Logout = new(nameof(Logout), "登出");
    public static readonly LoginAction AutoLogin = new(nameof(AutoLogin), "自动登录");
    public static readonly LoginAction ReLogin = new(nameof(ReLogin), "重新登录");
}
