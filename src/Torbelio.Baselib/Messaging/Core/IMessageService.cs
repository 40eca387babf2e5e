namespace Torbelio.Baselib.Messaging.Core;

/// <summary>
/// 标记接口：实现它的类由 RegisterServices 注册
/// </summary>
public interface IMessageService
{
}
