/*
 * Login request from the UI, built on RequestMessage with a CommonResponse<object> reply type,
 * carrying a LoginAction that names the requested action.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.User;

public class LoginWindowMessage :RequestMessage<CommonResponse<object>> ,IMessage
{
    public LoginWindowMessage() : base(MessageType.LoginRequest, MessageSource.Ui)
    {
    }

    public Enums.User.LoginAction Action { get; set; }
}
