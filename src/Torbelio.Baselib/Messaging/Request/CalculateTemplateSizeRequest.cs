/*
 * A UI request to compute a template size, answered with CommonResponse<object>. The image bytes,
 * width and height are init-only, and Image is given no real default, so a caller must supply it.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Request;

/// <summary>
/// 计算模板尺寸请求
/// </summary>
public class CalculateTemplateSizeRequest : RequestMessage<CommonResponse<object>>, IMessage
{
    public CalculateTemplateSizeRequest() : base(MessageType.CalculateTemplateSize, MessageSource.Ui)
    {
    }

    public byte[] Image { get; init; } = null!;
    public int Width { get; init; }
    public int Height { get; init; }
}
