/*
 * Lists account states: enabled, disabled, locked, deleted and pending activation. The protected
 * constructor lets only derived types add more.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.User;

public class UserStatus : BaseEnum
{
    protected UserStatus(string code, string desc) : base(code, desc)
    {
    }
    
    public static readonly  UserStatus Enabled = new(nameof(Enabled), "启用");
    public static readonly  UserStatus Disabled= new(nameof(Disabled), "禁用");
    public static readonly  UserStatus Locked = new (nameof (Locked), "锁定");    
    public static readonly  UserStatus Deleted = new (nameof(Deleted), "已删除");
    public static readonly  UserStatus Pending= new(nameof (Pending), "待激活");
}
