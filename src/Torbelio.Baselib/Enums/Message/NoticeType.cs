/*
 * Defines the notice severities for the UI, each pairing a code and description with an emoji and
 * an Avalonia brush.
 */
using Avalonia.Media;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Message;

public class NoticeType : BaseEnum
{
    /// <summary>
    /// 获取 Emoji 符号。
    /// </summary>
    public string Emoji { get; }

    /// <summary>
    /// 获取与此消息类型关联的 UI 样式刷子。
    /// </summary>
    public IBrush Brush { get; }

    public NoticeType(string code, string desc, string emoji, IBrush brush) : base(code, desc)
    {
        Emoji = emoji;
        Brush = brush;
    }

    /// <summary>
    /// Joins the emoji and the inherited Desc with a space, so Warning prints as "⚠️ 警告".
    /// </summary>
    public override string ToString()
    {
        return $"{Emoji} {Desc}";
    }

    public static readonly NoticeType Info = new("Info", "信息", "ℹ\uFE0F", Brushes.LightGray);
    public static readonly NoticeType Success = new("Success", "成功", "✅", Brushes.LightGreen);
    public static readonly NoticeType Warning = new("Warning", "警告", "⚠\uFE0F", Brushes.Gold);
    public static readonly NoticeType Error = new("Error", "错误", "❌", Brushes.IndianRed);
    public static readonly NoticeType Debug = new("Debug", "调试", "🐞", Brushes.SkyBlue);
}
