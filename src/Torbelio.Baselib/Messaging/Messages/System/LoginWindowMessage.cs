/*
 * A request from the core side that expects a CommonResponse<object> reply. It carries only the
 * LoginAction and is fixed to the LoginRequest type.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;

namespace Torbelio.Baselib.Messaging.Messages.System;

public class LoginWindowMessage : RequestMessage<CommonResponse<object>>, IMessage
{
    public LoginWindowMessage() : base(MessageType.LoginRequest, MessageSource.Core)
    {
    }

    public LoginAction Action { get; set; }
}
