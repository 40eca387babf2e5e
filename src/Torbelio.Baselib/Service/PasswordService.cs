/*
 * Resets passwords, validates new-password input and makes hashes, handing all hashing and
 * verification to an IEncryptor. The constructor copies the given users into its own
 * ConcurrentDictionary, so users added to or removed from the caller's dictionary later are not
 * seen here, and lookups ignore case. Reset checks the target user, then the creator, and only
 * then asks the encryptor for a new hash. Each outcome is reported through a ResetPasswordResult
 * factory method.
 */
using Torbelio.Baselib.Dll;
using Torbelio.Baselib.Model.UserInfo;
using System.Collections.Concurrent;

namespace Torbelio.Baselib.Service;

public class PasswordService
{
    private  readonly IEncryptor _encryptor;
    private  readonly string _superUsername;
    private  readonly ConcurrentDictionary<string, User> _users;

    public PasswordService(
        IEncryptor encryptor,
        IDictionary<string, User> users,
        string superUsername = "superuser")
    {
        _encryptor = encryptor;
        // If the source holds two keys that differ only in case, such as "Admin" and "admin", this
        // constructor throws ArgumentException.
        _users = new ConcurrentDictionary<string, User>(users, StringComparer.OrdinalIgnoreCase);
        _superUsername = superUsername;
    }

    public ResetPasswordResult Reset(string username, string creator, string creatorPassword, string newPassword)
    {
        if (!_users.TryGetValue(username, out _)) 
            return ResetPasswordResult.UserNotFound(username);

        string creatorHash = "";
        // When the creator is the configured super user, the creator lookup is skipped and
        // creatorHash stays empty, so checking that creator's password is left entirely to the
        // encryptor.
        if (!string.Equals(creator, _superUsername, StringComparison.OrdinalIgnoreCase))
        {
            if (!_users.TryGetValue(creator, out var creatorUser))
                return ResetPasswordResult.CreatorNotFound(creator);
            creatorHash = creatorUser.PasswordHash ?? "";
            if(string.IsNullOrEmpty(creatorHash))
                return ResetPasswordResult.CreatorPasswordError(creator);
        }

        var hash = _encryptor.ResetPassword(
            username, newPassword, creator, creatorPassword, creatorHash
        );
        
        // A blank hash is the only way the encryptor signals that it refused the reset, and it is
        // reported as a creator password error.
        if (string.IsNullOrWhiteSpace(hash))
        {
            Console.WriteLine($"username = {username}，creator={creator}");
            return ResetPasswordResult.CreatorPasswordError(username);
        }

        return ResetPasswordResult.Ok(username, hash);
    }

    public bool Validate(string password, string confirm, out string? message)
    {
        // Inputs are compared before the length is checked, so two different short passwords
        // report the mismatch; a matching 7-character password gets the length message.
        if (password != confirm)
        {
            message = "两次输入的密码不相符";
            return false;
        }
        if (password.Length < 8)
        {
            message = "密码不能小于8位";
            return false;
        }
        message = null;
        return true;
    }

    public string MakeHash(string username, string password)
        => _encryptor.MakePasswordHash(username, password);
}

/// <summary>
/// Immutable outcome of Reset. PasswordHash is set only by Ok, and for the creator failures
/// Username holds the creator's name rather than the target's.
/// </summary>
public record ResetPasswordResult
{
    public string Username { get; init; } = "";
    public bool IsSuccess { get; init; }
    public string? PasswordHash { get; init; }
    public string Message { get; init; } = "";

    public static ResetPasswordResult UserNotFound(string username) => new()
    {
        Username = username,
        IsSuccess = false,
        Message = "用户不存在"
    };
    public static ResetPasswordResult CreatorNotFound(string creator) => new()
    {
        Username = creator,
        IsSuccess = false,
        Message = "创建人不存在或无权限"
    };
    public static ResetPasswordResult CreatorPasswordError(string creator) => new()
    {
        Username = creator,
        IsSuccess = false,
        Message = "创建人密码错误"
    };
    public static ResetPasswordResult Ok(string username, string hash) => new()
    {
        Username = username,
        IsSuccess = true,
        PasswordHash = hash,
        Message = "密码重置成功"
    };
}
