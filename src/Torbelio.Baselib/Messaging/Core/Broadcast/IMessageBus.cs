using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Threading.Tasks;
using Torbelio.Baselib.Messaging.Core.Broadcast;
using Torbelio.Baselib.Messaging.Core.RequestResponse;

namespace Torbelio.Baselib.Messaging.Core.Broadcast
{
    /// <summary>
    ///     消息总线处理器接口
    ///     <remarks>定义消息同步/异步处理的契约</remarks>
    /// </summary>
    /// <remarks>Defines contract for both synchronous and asynchronous message handling</remarks>
    public interface IMessageHandlerRegistry
    {
        /// <summary>
        ///     获取所有同步消息处理器
        /// </summary>
        /// <typeparam name="T">消息类型，必须继承自<see cref="MessageBase" /></typeparam>
        /// <returns>消息处理器集合</returns>
        IEnumerable<IMessageHandler<T>> GetHandlers<T>() where T : MessageBase;

        /// <summary>
        ///     获取所有异步消息处理器
        /// </summary>
        /// <typeparam name="T">消息类型，必须继承自<see cref="MessageBase" /></typeparam>
        /// <returns>异步消息处理器集合</returns>
        IEnumerable<IAsyncMessageHandler<T>> GetAsyncHandlers<T>() where T : MessageBase;
    }

    /// <summary>
    ///     同步消息处理器接口
    ///     <remarks>用于处理系统内部的消息</remarks>
    /// </summary>
    /// <typeparam name="T">消息类型参数</typeparam>
    public interface IMessageHandler<in T>
    {
        /// <summary>
        ///     处理消息的方法
        /// </summary>
        /// <param name="message">要处理的消息实例</param>
        void Handle(T message);
    }

    /// <summary>
    ///     异步消息处理器接口
    ///     <remarks>用于处理系统内部的异步消息</remarks>
    /// </summary>
    /// <typeparam name="T">消息类型参数</typeparam>
    public interface IAsyncMessageHandler<in T> where T : MessageBase
    {
        /// <summary>
        ///     异步处理消息的方法
        /// </summary>
        /// <param name="message">待处理的消息实例</param>
        /// <returns>表示异步操作的任务</returns>
        Task Handle(T message);
    }

    /// <summary>
    /// Gives handlers a scheduler so they can deliver work on the UI thread.
    /// </summary>
    public interface IUiScheduler
    {
        /// <summary>
        /// The Rx scheduler used to observe messages for UI updates.
        /// </summary>
        public IScheduler Scheduler { get; }
    }
}

namespace Torbelio.Baselib.Messaging.Core.RequestResponse
{
    /// <summary>
    ///     请求-响应消息处理器接口
    ///     <remarks>用于处理系统内部的请求-响应消息，实现带返回值的消息传递</remarks>
    /// </summary>
    /// <typeparam name="TRequest">请求消息类型，必须继承自RequestMessage</typeparam>
    /// <typeparam name="TResponse">响应消息类型，必须继承自ResponseMessage</typeparam>
    public interface IRequestHandler<in TRequest, TResponse>
        where TRequest : RequestMessage<TResponse>
        where TResponse : ResponseMessage
    {
        /// <summary>
        ///     处理请求消息并返回响应
        /// </summary>
        /// <param name="request">请求消息实例</param>
        /// <returns>异步响应消息</returns>
        Task<TResponse> Handle(TRequest request);
    }
}
