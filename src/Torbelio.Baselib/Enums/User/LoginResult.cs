/*
 * Lists the outcomes of a login attempt: success, failure, locked account or timeout. The private
 * constructor fixes these four.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.User;

public class LoginResult : BaseEnum
{
    private LoginResult(string code, string desc) : base(code, desc)
    {
    }

    public static readonly LoginResult Success = new(nameof(Success), "登录成功");
    public static readonly LoginResult Failed= new(nameof(Failed), "登录失败");
    public static readonly LoginResult Locked= new(nameof(Locked), "账号被锁定");
    public static readonly LoginResult Timeout= new(nameof(Timeout), "登录超时");
}
