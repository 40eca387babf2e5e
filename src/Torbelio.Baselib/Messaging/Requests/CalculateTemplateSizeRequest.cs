/*
 * A UI request for a recommended pose template size, answered with CommonResponse<object>. The
 * image bytes and their width and height are set only at initialization.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;

namespace Torbelio.Baselib.Messaging.Requests;

/// <summary>
/// 计算位姿模板推荐尺寸
/// </summary>
public class CalculateTemplateSizeRequest : RequestMessage<CommonResponse<object>>
{
    public CalculateTemplateSizeRequest() : base(MessageType.CalculateTemplateSize, MessageSource.Ui)
    {
    }

    public byte[] Image { get; init; }
    public int Width { get; init; }
    public int Height { get; init; }
}
