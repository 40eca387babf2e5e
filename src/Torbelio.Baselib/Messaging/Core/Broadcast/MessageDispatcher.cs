/*
 * Publishes messages on MessageBus.Current and routes them to handlers resolved from
 * IMessageHandlerRegistry. Send stamps a sequence number and send times, numbers error and warning
 * notices, may publish an extra success notice, and then publishes the message. Register<T>,
 * called directly or through RegisterAllMessages, subscribes once per message type, observes on
 * the given UI scheduler and passes each message to HandleMessageAsync, which runs the handlers on
 * the thread pool. Dispatch and DispatchAsync call handlers directly, without the bus. Both
 * counters are static and shared by all instances.
 */
using System.Diagnostics;
using System.Reactive;
using System.Reflection;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Messaging.Messages.System;
using ReactiveUI;

namespace Torbelio.Baselib.Messaging.Core.Broadcast;

public class MessageDispatcher
{
    private static MessageDispatcher? _current;

    /// <summary>
    /// Reading this before any assignment throws InvalidOperationException, and assigning null
    /// throws ArgumentNullException.
    /// </summary>
    public static MessageDispatcher Current
    {
        get => _current ?? throw new InvalidOperationException("MessageDispatcher.Current 未初始化");
        set => _current = value ?? throw new ArgumentNullException(nameof(value));
    }

    /// <summary>
    /// Send increments this atomically, so the first message sent in the process gets Sn 1
    /// whichever instance sends it.
    /// </summary>
    private static long _sequenceCounter;
    /// <summary>
    /// Counts only error and warning notices, apart from the sequence, so the first such notice
    /// gets ErrorCode 1 whatever its Sn.
    /// </summary>
    private static long _errorCodeCounter;
    private readonly HashSet<Type> _registeredTypes;

    private readonly IMessageHandlerRegistry _registry;
    private readonly IScheduler _uiScheduler;

    public MessageDispatcher(IMessageHandlerRegistry registry, IScheduler uiScheduler)
    {
        _registeredTypes = [];
        _registry = registry ?? throw new ArgumentNullException(nameof(registry));
        _uiScheduler = uiScheduler ?? throw new ArgumentNullException(nameof(uiScheduler));
    }

    /// <summary>
    /// Takes message types from the concrete classes in every loaded assembly that implement either
    /// handler interface, then calls Register&lt;T&gt; for each distinct type through reflection. A
    /// type handled by several classes, or by both a sync and an async handler, is registered once.
    /// </summary>
    public void RegisterAllMessages()
    {
        Type[] handlerInterfaceTypes = [typeof(IMessageHandler<>), typeof(IAsyncMessageHandler<>)];

        var handlerTypes = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(assembly =>
            {
                try
                {
                    return assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // The types that did load are still scanned.
                    return ex.Types.OfType<Type>().ToArray();
                }
                catch
                {
                    Logger.Error("注册消息出错");
                    return Array.Empty<Type>();
                }
            })
            .Where(t => !t.IsAbstract && !t.IsInterface)
            .ToList();

        var messageTypes = handlerTypes
            .SelectMany(type => type.GetInterfaces())
            .Where(i => i.IsGenericType &&
                        handlerInterfaceTypes.Contains(i.GetGenericTypeDefinition()))
            .Select(i => i.GetGenericArguments()[0])
            // Open generic handlers and handlers of types that are no MessageBase cannot be
            // registered; they are skipped so the other message types still are.
            .Where(t => !t.ContainsGenericParameters && typeof(MessageBase).IsAssignableFrom(t))
            .Distinct();

        foreach (var messageType in messageTypes)
        {
            var method = typeof(MessageDispatcher)
                .GetMethod(nameof(Register))
                ?.MakeGenericMethod(messageType);

            method?.Invoke(this, null);
        }
    }

    public void Register<T>() where T : MessageBase
    {
        // HashSet.Add returns false for a type already seen, so calling this again adds no second
        // subscription.
        if (!_registeredTypes.Add(typeof(T)))
            return;

        MessageBus.Current.Listen<T>()
            .ObserveOn(_uiScheduler)
            .Subscribe(HandleMessageAsync);
    }

    /// <summary>
    /// Runs the sync handlers on the caller's thread in registry order, bypassing the bus. A
    /// handler that throws is logged and the others still run. Async handlers are not invoked here.
    /// </summary>
    public void Dispatch<T>(T message) where T : MessageBase
    {
        foreach (var currentHandler in _registry.GetHandlers<T>())
        {
            try
            {
                currentHandler.Handle(message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message ?? "", $"Dispatch SyncHandler");
            }
        }
    }

    /// <summary>
    /// Awaits each async handler before starting the next, so they run in sequence. Failures are
    /// logged, and the returned task still completes normally.
    /// </summary>
    public async Task DispatchAsync<T>(T message) where T : MessageBase
    {
        foreach (var currentAsync in _registry.GetAsyncHandlers<T>())
        {
            try
            {
                await currentAsync.Handle(message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message ?? "", $"Dispatch AsyncHandler");
            }
        }
    }

    /// <summary>
    /// Only MessageBase instances are stamped and published; any other IMessage is dropped without
    /// notice.
    /// </summary>
    public void Send<T>(T msg) where T : IMessage
    {
        if (msg is not MessageBase messageBase)
            return;
        // 设置序列号
        messageBase.Sn = Interlocked.Increment(ref _sequenceCounter);
        // The Stopwatch ticks feed MessageBase.GetElapsedNs, while SentTime gives a UTC wall-clock
        // time for logs and display.
        messageBase.SentTimestamp = Stopwatch.GetTimestamp();
        messageBase.SentTime = DateTime.UtcNow;

        // 自动为 Notice 类消息分配错误码
        try
        {
            if (messageBase is NoticeMessage notice)
            {
                if (notice.NoticeType == NoticeType.Error ||
                    notice.NoticeType == NoticeType.Warning)
                {
                    notice.ErrorCode = Interlocked.Increment(ref _errorCodeCounter);
                    Logger.Warning(
                        $"[{notice.Id}: {notice.ErrorCode}] {notice.MessageType.Desc}/{notice.NoticeType.Desc} - {notice.Content}");
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "写入消息日志失败");
        }

        // For a type flagged AutoSendNotice, a success notice is published before the message. It
        // reads "Desc: Content", or only the description when the content is empty. It goes
        // straight to the bus rather than through Send, so this method stamps no sequence number
        // on it. Notices are excluded so that a notice never triggers another one.
        if (messageBase.MessageType.AutoSendNotice && messageBase is not NoticeMessage)
        {
            var text = messageBase.MessageType.Desc ?? "";
            if (!string.IsNullOrEmpty(messageBase.Content))
                text = $"{text}: {messageBase.Content}";

            MessageBus.Current.SendMessage(NoticeMessage.Success(text));
        }

        // 最终投递
        MessageBus.Current.SendMessage(msg);
    }


    /// <summary>
    /// Runs on the UI scheduler but only queues work. All sync handlers run in order inside one
    /// thread-pool task, and each async handler gets its own task, so handlers may run at the same
    /// time. Nothing is awaited, so errors reach only the log.
    /// </summary>
    private void HandleMessageAsync<T>(T msg) where T : MessageBase
    {
        Task.Run(() =>
        {
            foreach (var handler in _registry.GetHandlers<T>())
                try
                {
                    handler.Handle(msg);
                }
                catch (Exception ex)
                {
                    var handlerName = handler.GetType().FullName;
                    var msgTypeName = typeof(T).Name;
                    Logger.Error(ex, $"[SyncHandler Error] {handlerName} -> {ex}", $"消息 {msgTypeName}");
                }
        });

        foreach (var asyncHandler in _registry.GetAsyncHandlers<T>())
            Task.Run(async () =>
            {
                try
                {
                    await asyncHandler.Handle(msg).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    var handlerName = asyncHandler.GetType().FullName;
                    var msgTypeName = typeof(T).Name;
                    Logger.Error(ex, $"[AsyncHandler Error] {handlerName} -> {ex}", $"消息 {msgTypeName}");
                }
            });
    }
}
