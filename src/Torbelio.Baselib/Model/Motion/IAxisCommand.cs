/*
 * Contract for a single axis command. It exposes its MotionIntent and a Completion task, runs or
 * resumes against an IAxis, and can be paused, rebuilt, completed, failed or cancelled.
 */
using System;
using System.Threading.Tasks;

namespace Torbelio.Baselib.Model.Motion;

public interface IAxisCommand
{
    Task Completion { get; }
    MotionIntent Intent { get; }
    bool Paused { get; set; }
    bool Started { get; set; }


    /// <summary>开始或恢复执行</summary>
    Task<bool> ExecuteOrResumeAsync(IAxis axis);

    void OnPause(IAxis axis);

    void Clear();

    Task<bool> ExecuteAsync(IAxis axis);

    /// <summary>重建</summary>
    IAxisCommand Rebuild();


    void Completed(bool ok);
    void Fail(Exception ex);
    void Cancel();

}
