/*
 * Static and extension helpers for Avalonia windows. They find an owner window, show modal dialogs
 * and single-instance windows, and close or raise windows. An owner is taken from an explicit
 * window first, then the top level of the main window, then the main window itself, and the lookup
 * throws only when none of these exists.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using System.Threading.Tasks;

namespace Torbelio.Baselib.Windows;

/// <summary>
/// Avalonia 窗口工具类
/// 提供获取主窗口、激活窗口、安全关闭、跨线程操作等功能
/// </summary>
public static class WindowHelper
{
    /// <summary>
    /// 获取主窗口实例
    /// </summary>
    public static Window? GetMainWindow()
    {
        if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            return desktop.MainWindow;
        return null;
    }

    /// <summary>
    /// 获取当前活动窗口
    /// </summary>
    /// <param name="fromWindow">参考窗口（从它找 TopLevel）</param>
    public static Window? GetActiveWindow(Window? fromWindow = null)
    {
        var window = fromWindow ?? GetMainWindow();
        // The top level is returned only if it is a Window; any other kind of top level gives
        // null.
        return window == null ? null : TopLevel.GetTopLevel(window) as Window;
    }

    /// <summary>
    /// 安全关闭窗口（防止重复关闭 / 空引用）
    /// </summary>
    public static void SafeClose(this Window? window)
    {
        // Null and hidden windows are skipped, and any exception thrown by Close is swallowed.
        if (window is { IsVisible: true })
        {
            try { window.Close(); } catch { /* 忽略性异常 */ }
        }
    }

    /// <summary>
    /// 以模态方式显示另一个窗口，并自动绑定父窗口
    /// </summary>
    public static Task<T> ShowDialogAsync<T>(this Window dialog, Window? owner = null)
    {
        var realOwner = owner
            ?? GetActiveWindow()
            ?? GetMainWindow()
            ?? throw new InvalidOperationException("找不到合适的父窗口");

        return dialog.ShowDialog<T>(realOwner);
    }

    /// <summary>
    /// 异步打开唯一（单例）窗口，并等待关闭以获取结果。
    /// 若窗口已经打开则直接激活返回当前结果。
    /// </summary>
    /// <param name="getResult">关闭时获取的结果（如 _selectedPort）</param>
    /// <returns>等待结果</returns>
    public static Task<T> ShowSingletonAsync<T>(this Window window, Func<T> getResult)
    {
        if (window.IsVisible)
        {
            window.Activate();
            // An already open window is not awaited: getResult runs at once, so the caller gets
            // the current value rather than the value at closing.
            return Task.FromResult(getResult());
        }

        window.Show();
        window.Activate();

        var tcs = new TaskCompletionSource<T>();

        // 监听关闭事件
        void OnClosed(object? sender, EventArgs e)
        {
            // The handler removes itself after the first Closed event, so a later call attaches a
            // fresh handler; TrySetResult ignores any second completion.
            tcs.TrySetResult(getResult());
            window.Closed -= OnClosed;
        }

        window.Closed += OnClosed;
        return tcs.Task;
    }

    /// <summary>
    /// 确保窗口可见并获得焦点（即使主线程繁忙）
    /// </summary>
    public static void BringToTop(this Window window)
    {
        if (!window.IsVisible)
            window.Show();

        window.Activate();
        // Setting Topmost to true and then back to false raises the window above others once
        // without leaving it pinned on top.
        window.Topmost = true;
        window.Topmost = false; // 复位防止始终置顶
    }
}
