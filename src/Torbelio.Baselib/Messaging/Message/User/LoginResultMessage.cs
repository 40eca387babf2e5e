/*
 * Defines a Core-source LoginResult message carrying the login outcome and the role type of the
 * user.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace


namespace Torbelio.Baselib.Messaging.Message.User
{
    /// <summary>
    /// 登录结果消息
    /// </summary>
    public class LoginResultMessage : MessageBase, IMessage
    {
        /// <summary>
        /// The constructor takes the result before the role, the reverse of the property order;
        /// both stay settable afterwards.
        /// </summary>
        public LoginResultMessage(Enums.User.LoginResult result, Enums.User.RoleType user) : base(Enums.Message.MessageType.LoginResult, Enums.Message.MessageSource.Core)
        {
            Result = result;
            User = user;
        }
        
        public Enums.User.RoleType User { get; set; }
        
        public Enums.User.LoginResult Result { get; set; }
    }
}
