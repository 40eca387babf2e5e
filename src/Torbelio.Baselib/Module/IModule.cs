/*
 * Register fills the service collection before any provider exists. Initialize and LazyLoadAsync
 * then run asynchronously against the built IServiceProvider.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Torbelio.Baselib.Module;

/// <summary>
/// 应用模块：注册服务、初始化、延迟加载。模块由调用方提供
/// </summary>
public interface IModule
{
    void Register(IServiceCollection services);

    Task Initialize(IServiceProvider serviceProvider);

    Task LazyLoadAsync(IServiceProvider serviceProvider);
}
