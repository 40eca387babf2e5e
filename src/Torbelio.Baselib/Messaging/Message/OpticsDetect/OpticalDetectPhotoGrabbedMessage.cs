/*
 * Defines the photo-captured message that the factory builds for the OpticalDetect purpose, with
 * type OpticalDetectPhotoGrabbed.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Message.Camera;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.OpticsDetect;

public class OpticalDetectPhotoGrabbedMessage(int cameraId,byte[] image) : PhotoCapturedMessageBase(cameraId, image,MessageType.OpticalDetectPhotoGrabbed),IMessage;
