/*
 * Defines a payload-free Inspection-source message of type InspectionTakePhotoComplete.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;



// ReSharper disable once CheckNamespace



namespace Torbelio.Baselib.Messaging.Message.Inspect
{
    public class InspectionTakePhotoCompleteMessage()
        : MessageBase(MessageType.InspectionTakePhotoComplete, MessageSource.Inspection), IMessage
    {
    }
}
