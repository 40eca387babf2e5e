/*
 * Tracks one run state for each of four subsystems, all starting as Stopped; SetStatus overwrites
 * all four together from a status message and ResetAll puts them back to Stopped.
 */
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Messages.System;

namespace Torbelio.Baselib.Model.System;

public class SystemStates
{
    public SystemState App  { get; set; } = SystemState.Stopped;
    public SystemState Camera { get; set; } = SystemState.Stopped;
    public SystemState Motion { get; set; } = SystemState.Stopped;
    public SystemState Marking { get; set; } = SystemState.Stopped;

    /// <summary>
    /// Becomes false as soon as any one of the four states holds a value other than Running.
    /// </summary>
    public bool IsAllRunning => 
        App == SystemState.Running && 
        Camera == SystemState.Running && 
        Motion == SystemState.Running && 
        Marking == SystemState.Running;
    public void ResetAll()
    {
        App = SystemState.Stopped;
        Camera = SystemState.Stopped;
        Motion = SystemState.Stopped;
        Marking = SystemState.Stopped;
    }

    /// <summary>
    /// Takes all four values from the message in one call, so no state from before the call
    /// survives.
    /// </summary>
    public void SetStatus(SystemStatusMessage msg)
    {
        App  = msg.AppStatus;
        Camera = msg.CameraStatus;
        Motion = msg.MotionStatus;
        Marking = msg.MarkingStatus;
    }

    public override string ToString()
    {
        return $"App: {App}, Camera: {Camera}, Motion: {Motion}, Marking: {Marking}";
    }
}
