using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Camera;

/// <summary>
/// 用于模板提取拍照的消息
/// </summary>
public class TemplateExtractPhotoGrabbedMessage(int cameraId, byte[] image)
    : PhotoCapturedMessageBase(cameraId, image,MessageType.TemplateExtractPhotoGrabbed), IMessage;
