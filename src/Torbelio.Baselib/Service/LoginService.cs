/*
 * Checks a username and password against a fixed list of permitted account names and a shared user
 * dictionary, returning a LoginResult plus a user-facing message. The checks run in order: blank
 * name, blank password, name not on the list, missing stored hash, then verification of the stored
 * hash through the injected IEncryptor. The first check that fails sets the message and marks the
 * result Failed.
 */
using Torbelio.Baselib.Dll;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Model.UserInfo;

namespace Torbelio.Baselib.Service;

/// <summary>
/// 登录服务，警告，你必须为将IEncryptor接口得实现类传进来
/// </summary>
public class LoginService
{
    private  readonly IEncryptor _encryptor;
    private  readonly Dictionary<string,User> _users;

    public LoginService(IEncryptor encryptor, Dictionary<string, User> users)
    {
        _encryptor = encryptor;
        _users = users;
    }
    
    /// <summary>
    /// Contains compares exactly, so only these lowercase spellings get past the list check, and
    /// the dictionary lookup below lowercases the name as well.
    /// </summary>
    private static readonly string[] AllowedUsers = { "admin", "operator","root","superuser" };

    public LoginResult Login(string username, string password, out string message)
    {
        // Starts as Success and is changed only by a failing branch; every branch assigns message,
        // so the out parameter is always set.
        LoginResult loginResult=LoginResult.Success;
        if (string.IsNullOrWhiteSpace(username))
        {
            message = "请输入用户名!";
            loginResult=LoginResult.Failed;
        }
        else if (string.IsNullOrWhiteSpace(password))
        {
            message = "请输入密码!";
            loginResult=LoginResult.Failed;
        }
        else if (!AllowedUsers.Contains(username))
        {                                  
            message = "用户不存在!";
            loginResult=LoginResult.Failed;
        }
        else
        {
            // TryGetValue leaves user null when the key is absent, so the check below gives the
            // same "password not set" message for an unknown user and for a user whose hash is
            // null.
            _users.TryGetValue(username.ToLower(), out User? user);
            if (user?.PasswordHash == null)
            {
                message = "用户密码未设置！";
                loginResult=LoginResult.Failed;
            }else if (!_encryptor.Verify(username, password, user?.PasswordHash))
            {
                message = "用户密码错误！";
                loginResult=LoginResult.Failed;
            }else
            {
                message = "用户登录成功！";
            }
        }

        return loginResult;
    }
    
    
}
