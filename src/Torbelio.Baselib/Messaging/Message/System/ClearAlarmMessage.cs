/*
 * Defines a Core-source message for clearing alarms, with flags for turning off the beep and the
 * color light.
 */
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.System
{
    public class ClearAlarmMessage : MessageBase, IMessage
    {
        /// <summary>
        /// It shares MessageType.SystemOperation with SystemOperationMessage, so the message type
        /// alone does not identify it.
        /// </summary>
        public ClearAlarmMessage(bool turnOffBeep, bool turnOffColorLight) : base(Enums.Message.MessageType.SystemOperation, Enums.Message.MessageSource.Core)
        {
            TurnOffBeep = turnOffBeep;
            TurnOffColorLight = turnOffColorLight;
        }

        public bool TurnOffBeep { get; set; }
        
      

        public bool TurnOffColorLight { get; set; }
        
    }
}
