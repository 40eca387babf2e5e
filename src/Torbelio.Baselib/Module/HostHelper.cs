/*
 * Builds a generic .NET host whose service collection is filled by a list of modules. It then
 * drives those modules through two sequential async passes, Initialize and LazyLoadAsync, against
 * a given service provider. Create only registers services and never calls either pass, so the
 * caller must invoke them with a provider such as the built host's Services.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Torbelio.Baselib.Module;

public static class HostHelper
{
    /// <summary>
    /// 创建并配置Host，用于初始化应用程序的主机环境
    /// </summary>
    /// <param name="args">应用程序的命令行参数，用于传递给主机构建器</param>
    /// <param name="modules">模块集合，用于注册应用程序所需的各项服务</param>
    /// <param name="extraServiceConfig">可选的额外服务配置委托，用于在默认服务配置基础上进一步配置服务</param>
    /// <param name="configureServices">可选的服务配置委托，用于自定义服务注册逻辑</param>
    /// <returns>返回构建完成的主机实例</returns>
    public static IHost Create(string[] args, IEnumerable<IModule> modules, Action<IServiceCollection>? extraServiceConfig = null, Action<HostBuilderContext, IServiceCollection>? configureServices = null)
    {
        var builder = Host.CreateDefaultBuilder(args)
            .ConfigureServices((context, services) =>
            {
                // Registration order is PathManager, then each module, then extraServiceConfig,
                // then configureServices; for a service resolved singly the last registration
                // wins, so the later delegates can replace what modules registered.
                services.AddSingleton<PathManager>();
                foreach (var module in modules)
                {
                    module.Register(services);
                }
                
                extraServiceConfig?.Invoke(services);
                configureServices?.Invoke(context, services);
            });

        return builder.Build();
    }
    
    /// <summary>
    /// 异步初始化给定的模块集合。
    /// </summary>
    /// <param name="modules">需要初始化的模块集合。</param>
    /// <param name="serviceProvider">服务提供者，用于解析模块所需的依赖项。</param>
    /// <returns>返回一个异步任务，表示初始化过程。</returns>
    public static async Task Initialize(IEnumerable<IModule> modules, IServiceProvider serviceProvider)
    {
        // Modules run one at a time in enumeration order; each Initialize finishes before the next
        // starts, and an exception stops the remaining modules.
        foreach (var module in modules)
        {
           await module.Initialize(serviceProvider);
        }
    }
    
    /// <summary>
    /// 延迟异步加载指定模块集合中的资源
    /// </summary>
    /// <param name="modules">模块集合，包含需要进行延迟加载的模块对象</param>
    /// <param name="serviceProvider">服务提供程序，用于获取模块加载所需的依赖服务</param>
    /// <returns>返回一个异步任务，表示延迟加载操作的执行过程</returns>
    public static async Task LazyLoadAsync(IEnumerable<IModule> modules, IServiceProvider serviceProvider)
    {
        foreach (var module in modules)
        {
            await module.LazyLoadAsync(serviceProvider);
        }
    }
}
