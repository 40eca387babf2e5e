/*
 * Listens on ReactiveUI's MessageBus for one message type per Subscribe call. On the given
 * scheduler, it hands each message to the dispatcher's synchronous and asynchronous handlers side
 * by side and logs their failures instead of rethrowing.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Torbelio.Baselib.Logs;
using ReactiveUI;

namespace Torbelio.Baselib.Messaging.Core.Broadcast;

public class MessageSubscriber
{
    private readonly MessageDispatcher _dispatcher;
    private readonly IScheduler _scheduler;

    public MessageSubscriber(MessageDispatcher dispatcher, IScheduler scheduler)
    {
        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
    }

    /// <summary>
    /// Each call adds a separate subscription, so subscribing twice to the same type handles each
    /// message twice.
    /// </summary>
    public void Subscribe<T>() where T : MessageBase
    {
        MessageBus.Current.Listen<T>()
            .ObserveOn(_scheduler)
            .Subscribe(msg => HandleMessageAsync(msg));
    }

    private async Task HandleMessageAsync<T>(T msg) where T : MessageBase
    {
        // 同步处理（不 await）
        var syncTask = Task.Run(() =>
        {
            try
            {
                _dispatcher.Dispatch(msg);  // 只同步跑同步的 handler
            }
            catch (Exception ex)
            {
                Logger.Error($"[SyncHandler Error] {ex}");
            }
        });

        // 异步处理（不 await 返回值，但要处理异常）
        var asyncTask = _dispatcher.DispatchAsync(msg)
            .ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    Logger.Error($"[AsyncHandler Error] {t.Exception.Flatten()}");
                }
            });

        // The continuation swallows faults from the async handlers and the sync task catches its
        // own, so this await completes normally in both cases.
        await Task.WhenAll(syncTask, asyncTask);  // 等待两边都完成
    }
}
