/*
 * Looks up message handlers in the dependency-injection container on every call, so each lookup
 * returns whatever the container resolves at that moment.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Torbelio.Baselib.Messaging.Core.Broadcast;

public class MessageHandlerRegistry : IMessageHandlerRegistry
{
    private readonly IServiceProvider _serviceProvider;

    public MessageHandlerRegistry(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
    }

    /// <summary>
    /// Returns each registered implementation of the handler interface; when none is registered,
    /// the sequence is empty.
    /// </summary>
    public IEnumerable<IMessageHandler<T>> GetHandlers<T>() where T : MessageBase
    {
        return _serviceProvider.GetServices<IMessageHandler<T>>() ?? [];
    }

    public IEnumerable<IAsyncMessageHandler<T>> GetAsyncHandlers<T>() where T : MessageBase
    {
        return _serviceProvider.GetServices<IAsyncMessageHandler<T>>() ?? [];
    }
}
