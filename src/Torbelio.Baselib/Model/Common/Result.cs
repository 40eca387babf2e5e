namespace Torbelio.Baselib.Model.Common;

/// <summary>
/// 统一响应实体类（泛型支持）
/// 
/// 字段说明：
/// <code><br />
///     code：状态码（0 成功，-1 失败...）<br />
///     message：状态信息<br />
///     timestamp：响应时间戳（自动记录）<br />
///     data：实际响应数据（泛型类型，支持任意数据结构）
/// </code>
/// </summary>
/// <typeparam name="T">响应数据的类型</typeparam>
public class Result<T>
{
    /// <summary>
    /// The default result is success (Code 0, "OK") with Data left at its default value.
    /// </summary>
    public Result()
    {
        Code = 0;
        Message = "OK";
        Timestamp = DateTime.Now;
    }

    public Result(int code, string message, T data)
    {
        Code = code;
        // An empty or null message becomes a placeholder text, so Message is never empty after
        // this constructor.
        Message = string.IsNullOrEmpty(message) ? "未知状态" : message;
        Data = data;
        Timestamp = DateTime.Now;
    }

    /// <summary>
    /// 响应状态码
    /// </summary>
    public int Code { get; set; }

    /// <summary>
    /// 响应消息（成功/错误提示）
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 响应时间戳
    /// </summary>
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// 响应数据（泛型支持）
    /// </summary>
    public T? Data { get; set; }

    /// <summary>
    /// 请求是否成功
    /// </summary>
    public bool IsSuccess => Code == 0;

    /// <summary>
    /// 成功响应工厂方法
    /// </summary>
    public static Result<T> Success(T? data = default)
    {
        // Success is defined by Code 0 alone, as IsSuccess checks.
        return new Result<T>(0, "OK", data);
    }

    /// <summary>
    /// 失败响应工厂方法
    /// </summary>
    public static Result<T> Fail(int code, string msg, T? data = default)
    {
        return new Result<T>(code, msg, data);
    }

    /// <summary>
    /// 失败响应工厂方法
    /// </summary>
    public static Result<T> Fail(string msg, T? data = default)
    {
        // Failure without an explicit code uses -1.
        return new Result<T>(-1, msg, data);
    }
}
