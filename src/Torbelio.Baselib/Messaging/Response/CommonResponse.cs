/*
 * Generic response that carries a success flag, optional text and optional reference-type data
 * under the CommonResponse type.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.RequestResponse;

namespace Torbelio.Baselib.Messaging.Response;

public class CommonResponse<T> : ResponseMessage, IMessage
    where T : class
{
    public CommonResponse(bool success, T? data = null, string? message = null, MessageSource? source = null)
        : base(MessageType.CommonResponse, source ?? MessageSource.Unknown)
    {
        Success = success;
        Message = message;
        Data = data;
    }

    public bool Success { get; set; }
    public string? Message { get; set; }
    public T? Data { get; set; }
}
