/*
 * Defines a Core-source SystemStatus message that reports the states of the application, camera,
 * motion and marking subsystems together.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;

// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.System;

public class SystemStatusMessage : MessageBase, IMessage
{
    public SystemStatusMessage(SystemState appStatus, SystemState cameraStatus, SystemState motionStatus,
        SystemState markingStatus) : base(MessageType.SystemStatus,
        MessageSource.Core)
    {
        // All four states are required and have no defaults, so the sender must know each
        // subsystem's state when it builds the message.
        AppStatus = appStatus;
        CameraStatus = cameraStatus;
        MotionStatus = motionStatus;
        MarkingStatus = markingStatus;
        }
        

        public SystemState AppStatus { get; set; }


        public SystemState CameraStatus { get; set; }


        public SystemState MotionStatus { get; set; }
     
        public SystemState MarkingStatus { get; set; }
        
    }
