using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Torbelio.Baselib.Messaging.Core.Broadcast;
using Torbelio.Baselib.Messaging.Core.RequestResponse;

namespace Torbelio.Baselib.Messaging.Core;

/// <summary>
/// Reflection-based DI registration for services and message handlers.
/// </summary>
public static class MessageRegistrator
{
    /// <summary>
    ///     注册指定程序集中的服务。
    ///     通过IMessageService接口注册的服务才会被注册。
    /// </summary>
    /// <param name="services">服务集合</param>
    /// <param name="assemblies">程序集</param>
    public static void RegisterServices(this IServiceCollection services,
        ServiceLifetime lifetime = ServiceLifetime.Singleton, params Assembly[] assemblies)
    {
        // Each assembly's GetTypes may throw if a type fails to load. This method does not catch
        // that, so registration stops.
        foreach (var assembly in assemblies)
        {
            var classTypes = assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IMessageService).IsAssignableFrom(t));

            foreach (var classType in classTypes)
            {
                // Each service type is registered as itself, so it can be resolved by its concrete
                // class.
                var descriptor = new ServiceDescriptor(classType, classType, lifetime);
                // TryAdd keeps the first registration for a type. Calling this again, or hitting a
                // type already registered, does not duplicate entries.
                services.TryAdd(descriptor);

                var interfaces = classType.GetInterfaces();
                foreach (var @interface in interfaces)
                {
                    // Every interface the class implements maps to it, including IMessageService
                    // and unrelated ones. With TryAdd, the first class found wins a shared
                    // interface. The interface resolves through the class's own registration, so a
                    // singleton is one instance whichever type it is resolved by.
                    var interfaceDescriptor = new ServiceDescriptor(@interface, sp => sp.GetRequiredService(classType), lifetime);
                    services.TryAdd(interfaceDescriptor);
                }
            }
        }
    }

    /// <summary>
    ///     注册指定程序集中的消息处理器。
    ///     通过IMessageHandler或IRequestHandler接口注册的服务才会被注册。
    /// </summary>
    /// <param name="assemblies">程序集</param>
    public static void RegisterHandlers(this IServiceCollection services,
        ServiceLifetime lifetime = ServiceLifetime.Singleton, params Assembly[] assemblies)
    {
        // Unlike RegisterServices, this uses Add, so every handler of the same message type is
        // kept. GetServices then returns all of them. Calling it twice registers each handler
        // twice.
        foreach (var assembly in assemblies)
        {
            // Open generic classes cannot be built for one message type, so they are skipped.
            var types = assembly.GetTypes()
                .Where(t => t is { IsClass: true, IsAbstract: false, ContainsGenericParameters: false });

            foreach (var impl in types)
            {
                var interfaces = impl.GetInterfaces();
                foreach (var inter in interfaces)
                {
                    if (!inter.IsGenericType) continue;

                    var generic = inter.GetGenericTypeDefinition();
                    if (generic != typeof(IMessageHandler<>) &&
                        generic != typeof(IAsyncMessageHandler<>) &&
                        generic != typeof(IRequestHandler<,>))
                        continue;

                    // Any lifetime other than Singleton or Scoped falls back to Transient. Each handler
                    // interface resolves through the class's own registration, so a class that
                    // handles several messages is one instance per lifetime, not one per interface.
                    switch (lifetime)
                    {
                        case ServiceLifetime.Singleton:
                            services.TryAddSingleton(impl);
                            services.AddSingleton(inter, sp => sp.GetRequiredService(impl));
                            break;
                        case ServiceLifetime.Scoped:
                            services.TryAddScoped(impl);
                            services.AddScoped(inter, sp => sp.GetRequiredService(impl));
                            break;
                        default:
                            services.TryAddTransient(impl);
                            services.AddTransient(inter, sp => sp.GetRequiredService(impl));
                            break;
                    }
                }
            }
        }
    }
}
