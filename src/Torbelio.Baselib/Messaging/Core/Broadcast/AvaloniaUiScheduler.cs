/*
 * Supplies ReactiveUI's main-thread scheduler through the IUiScheduler interface.
 */
using ReactiveUI;

namespace Torbelio.Baselib.Messaging.Core.Broadcast;

public class AvaloniaUiScheduler : IUiScheduler
{
    public System.Reactive.Concurrency.IScheduler Scheduler => RxApp.MainThreadScheduler;
}
