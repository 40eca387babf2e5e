/*
 * Describes one axis move and tracks how much of it is left, so a paused move can be resumed.
 * CreateAbsolute and CreateRelative set up the move. Capture then recomputes Remaining from the
 * current position. ResumeTarget returns what to move by next: the unchanged absolute target, or
 * the remaining relative distance.
 */
using System;

namespace Torbelio.Baselib.Model.Motion;

public sealed class MotionIntent
{
    public required string AxisName { get; init; }

    /// <summary>
    /// Speed has a private setter, so only the factories and Clone can set it.
    /// </summary>
    public double Speed { get; private set; }

    public bool IsAbsolute { get; init; }

    public double? Target { get; set; }
    public double? Remaining { get; set; }

    /// <summary>
    /// StartPosition is fixed at creation; CreateRelative makes it optional and leaves it null
    /// unless given.
    /// </summary>
    public double? StartPosition { get; private set; }
    public bool HomeAfterMove { get; set; }

    public bool Async { get; set; }

    public long MotionSeq { get; set; }


    /// <summary>
    /// Remaining starts null for absolute moves, because ResumeTarget never reads it for them.
    /// </summary>
    public static MotionIntent CreateAbsolute(string axisName, double speed, double position, long motionSeq, bool homeAfterMove, bool sync, double startPosition)
    => new()
    {
        AxisName = axisName,
        Speed = speed,
        IsAbsolute = true,
        Target = position,
        Remaining = null,
        StartPosition = startPosition,
        MotionSeq = motionSeq,
        HomeAfterMove = homeAfterMove,
        Async = sync
    };

    /// <summary>
    /// Target and Remaining both start as the full distance, so ResumeTarget returns the whole move
    /// if Capture has not run.
    /// </summary>
    public static MotionIntent CreateRelative(string axisName, double speed, double distance, long motionSeq, bool homeAfterMove, bool sync, double? startPosition = null)
    => new()
    {
        AxisName = axisName,
        IsAbsolute = false,
        Speed = speed,
        Target = distance,
        Remaining = distance,
        StartPosition = startPosition,
        MotionSeq = motionSeq,
        HomeAfterMove = homeAfterMove,
        Async = sync
    };

    /// <summary>
    /// Every field is copied, StartPosition included, so a clone can be captured like the original.
    /// </summary>
    public MotionIntent Clone() => new()
    {
        AxisName = AxisName,
        Speed = Speed,
        IsAbsolute = IsAbsolute,
        Target = Target,
        Remaining = Remaining,
        HomeAfterMove = HomeAfterMove,
        Async = Async,
        MotionSeq = MotionSeq,
        StartPosition = StartPosition
    };

    /// <summary>
    /// 取消或中断时捕获剩余位移,用于暂停后恢复
    /// </summary>
    public void Capture(double currentPosition)
    {
        // Target has a public setter and can be cleared after creation, so it is checked here.
        double target = Target ?? throw new InvalidOperationException("运动目标未设置。");

        if (IsAbsolute)
        {
            // Example: target 100 with the axis at 60 gives Remaining 40.
            Remaining = target - currentPosition;
        }
        else
        {
            // Relative moves need the StartPosition given to CreateRelative; without it capturing
            // throws.
            double startPosition = StartPosition ?? throw new InvalidOperationException("相对运动的起始位置未设置。");
            // Distance travelled is currentPosition minus startPosition. Example: start 10,
            // distance 50, current 35, so 25 travelled and Remaining is 25.
            Remaining = target - (currentPosition - startPosition);
        }
    }


    public double? ResumeTarget()
    {
        // An absolute move resumes toward the same target from wherever it stopped, while a
        // relative move resumes by only the captured remainder.
        return IsAbsolute ? Target : Remaining;
    }

    public override string ToString()
    {
        return $"{GetType().Name} " +
               $"{nameof(AxisName)} = {AxisName}, " +
               $"{nameof(Speed)} = {Speed}, " +
               $"{nameof(IsAbsolute)} = {IsAbsolute}, " +
               $"{nameof(Target)} = {Target}, " +
               $"{nameof(Remaining)} = {Remaining}, " +
               $"{nameof(StartPosition)} = {StartPosition}, " +
               $"{nameof(HomeAfterMove)} = {HomeAfterMove}, " +
               $"{nameof(Async)} = {Async}, " +
               $"{nameof(MotionSeq)} = {MotionSeq}";
    }

}
