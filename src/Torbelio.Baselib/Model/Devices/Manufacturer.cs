namespace Torbelio.Baselib.Model.Devices;

/// <summary>
/// Manufacturer contact and production details. All strings default to empty rather than null, and
/// ManufactureDate stays null when unknown.
/// </summary>
public class Manufacturer
{
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 客户服务热线
    /// </summary>
    public string Phone { get; set; } = string.Empty;

    /// <summary>
    /// 客户服务邮箱
    /// </summary>
    public string Email { get; set; } = string.Empty;

    /// <summary>
    /// 官网
    /// </summary>
    public string Website { get; set; } = string.Empty;
    
    /// <summary>
    /// 官方公众号
    /// </summary>
    public string OfficialAccount { get; set; } = string.Empty;

    /// <summary>
    /// 官方微信
    /// </summary>
    public string WeChat { get; set; } = string.Empty;

    /// <summary>
    /// 生产日期
    /// </summary>
    public DateTime? ManufactureDate { get; set; }

    /// <summary>
    /// 序列号
    /// </summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// 创建副本
    /// </summary>
    public Manufacturer Clone() =>
        new()
        {
            Name = Name,
            Phone = Phone,
            Email = Email,
            Website = Website,
            OfficialAccount = OfficialAccount,
            WeChat = WeChat,
            ManufactureDate = ManufactureDate,
            SerialNumber = SerialNumber
        };
}
