/*
 * Implements request and response over MessageBus.Current. Register subscribes to one request
 * type; for each request it resolves the handler from the service provider, stamps the response
 * with the request's RequestId and publishes it. Send listens for the matching response before
 * publishing the request, then awaits that response or a timeout. RegisterAllMessages finds
 * request and response pairs by reflection and registers each of them.
 */
using System.Reactive;
using System.Reflection;
using System.Reactive.Linq;
using Torbelio.Baselib.Logs;
using ReactiveUI;

namespace Torbelio.Baselib.Messaging.Core.RequestResponse;

public class RequestDispatcher
{
    private readonly IServiceProvider _serviceProvider;

    public RequestDispatcher(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    // 静态访问器
    public static RequestDispatcher Current
    {
        get => _current ?? throw new InvalidOperationException("RequestDispatcher.Current 尚未初始化");
        set => _current = value ?? throw new ArgumentNullException(nameof(value));
    }

    private static RequestDispatcher? _current;

    /// <summary>
    /// Each call adds its own subscription and keeps no record of earlier ones, so registering a
    /// pair twice makes each request handled and answered twice.
    /// </summary>
    public void Register<TRequest, TResponse>()
        where TRequest : RequestMessage<TResponse>
        where TResponse : ResponseMessage
    {
        MessageBus.Current.Listen<TRequest>().Subscribe(async request =>
        {
            if (_serviceProvider.GetService(
                    typeof(IRequestHandler<TRequest, TResponse>)) is
                IRequestHandler<TRequest, TResponse> handler)
            {
                // Async void lambda: a handler's exception is caught and logged here, so it cannot
                // bring the process down; the sender then times out.
                try
                {
                    var response = await handler.Handle(request);
                    // Replaces whatever RequestId the handler set, so that Send's filter matches
                    // this request.
                    response.RequestId = request.RequestId;
                    MessageBus.Current.SendMessage(response);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"[RequestDispatcher] {handler.GetType().Name} failed on {typeof(TRequest).Name}");
                }
            }
            else
            {
                // Nothing is published here, so a waiting Send ends with a timeout.
                Logger.Error($"[RequestDispatcher] No handler for {typeof(TRequest).Name}");
            }
        });
    }

    /// <summary>
    /// The default timeoutMilliseconds of 5000 gives a five-second wait. The listener is subscribed
    /// before the request is published, so a response sent before SendMessage returns is still
    /// caught.
    /// </summary>
    public async Task<TResponse> Send<TRequest, TResponse>(TRequest request, int timeoutMilliseconds = 5000)
        where TRequest : RequestMessage<TResponse>
        where TResponse : ResponseMessage
    {
        var timeoutTimeSpan = TimeSpan.FromMilliseconds(timeoutMilliseconds);
        var tcs = new TaskCompletionSource<TResponse>();
        // Where comes before Timeout, so replies to other requests neither complete nor reset the
        // wait. If no match arrives within the span, Timeout raises TimeoutException, which faults
        // tcs and makes the await throw.
        var subscription = MessageBus.Current.Listen<TResponse>()
            .Where(resp => resp.RequestId == request.RequestId)
            .Timeout(timeoutTimeSpan)
            .Take(1)
            .Subscribe(resp => tcs.TrySetResult(resp), ex => tcs.TrySetException(ex));
        MessageBus.Current.SendMessage(request);

        try
        {
            return await tcs.Task.ConfigureAwait(false);
        }
        finally
        {
            // Disposing in finally stops the listening after a result, a timeout or an error.
            subscription.Dispose();
        }
    }

    /// <summary>
    /// Calls Register once for each IRequestHandler&lt;,&gt; interface on each concrete type,
    /// taking the first generic argument as the request and the second as the response. Two classes
    /// that handle the same pair cause two calls.
    /// </summary>
    public void RegisterAllMessages()
    {
        var handlerInterfaceType = typeof(IRequestHandler<,>);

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
                    // Other assemblies whose types cannot be read are skipped silently.
                    return Array.Empty<Type>();
                }
            })
            .Where(t => !t.IsAbstract && !t.IsInterface)
            .ToList();

        var registerCalls = handlerTypes
            .Select(type => type.GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == handlerInterfaceType).ToList())
            .SelectMany(handlerInterfaces => handlerInterfaces.Select(handlerInterface =>
                    handlerInterface.GetGenericArguments())
                .Select(genericArgs => typeof(RequestDispatcher)
                    .GetMethod(nameof(Register))!.MakeGenericMethod(genericArgs[0], genericArgs[1])));

        foreach (var genericRegisterCall in registerCalls)
            genericRegisterCall.Invoke(this, null);
    }
}
