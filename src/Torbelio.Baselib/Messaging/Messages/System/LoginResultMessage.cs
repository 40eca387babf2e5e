/*
 * Login outcome, sent from Core, together with the role it grants.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.System;

/// <summary>
/// 登录结果消息
/// </summary>
public class LoginResultMessage(LoginResult result, RoleType user)
    : MessageBase(messageType: MessageType.LoginResult, source: MessageSource.Core), IMessage
{
    public RoleType User { get; set; } = user;
    /// <summary>
    /// Hides a base member named Result, so code holding a MessageBase reference reads that member
    /// and not this one.
    /// </summary>
    public new LoginResult Result { get; set; } = result;
}
