/*
 * Shows MsBox.Avalonia standard dialogs modally over the desktop main window, from any thread.
 * Each call first resolves the main window and throws InvalidOperationException when there is no
 * classic desktop lifetime or no main window yet. It then builds a box centred on the screen and
 * shows it directly on the UI thread, or through Dispatcher.UIThread from other threads. Info,
 * Warning, Error and Show complete when the OK dialog closes; Confirm returns true only for Yes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using MsBox.Avalonia;
using MsBox.Avalonia.Enums;

namespace Torbelio.Baselib.Windows;

/// <summary>
/// 全局消息框工具类（线程安全、功能增强）
/// 使用 Avalonia.MsBox 内置弹窗替代原生样式
/// </summary>
public static class MessageBox
{
    /// <summary>
    /// 显示信息弹窗
    /// </summary>
    public static Task Info(string message, string title = "提示")
        => ShowInternal(message, title, Icon.Info);

    /// <summary>
    /// 显示警告弹窗
    /// </summary>
    public static Task Warning(string message, string title = "警告")
        => ShowInternal(message, title, Icon.Warning);

    /// <summary>
    /// 显示错误弹窗
    /// </summary>
    public static Task Error(string message, string title = "错误")
        => ShowInternal(message, title, Icon.Error);

    /// <summary>
    /// 显示确认弹窗（返回用户是否点击“是”）
    /// </summary>
    public static async Task<bool> Confirm(string message, string title = "请确认")
    {
        var owner = await GetMainWindowSafe();
        // The box object is created on the calling thread, before any switch to the UI thread.
        var box = MessageBoxManager.GetMessageBoxStandard(title, message,
            ButtonEnum.YesNo, Icon.Question, WindowStartupLocation.CenterScreen);

        // 在 UI 线程执行
        var result = Dispatcher.UIThread.CheckAccess()
            ? await box.ShowWindowDialogAsync(owner)
            : await Dispatcher.UIThread.InvokeAsync(async () => await box.ShowWindowDialogAsync(owner));

        // Any result other than Yes, including No or closing the dialog, gives false.
        return result == ButtonResult.Yes;
    }

    /// <summary>
    /// 通用消息框
    /// </summary>
    public static Task Show(string message, string title = "提示", Icon icon = Icon.Info)
        => ShowInternal(message, title, icon);

    /// <summary>
    /// 内部通用显示方法（线程安全）
    /// </summary>
    private static async Task ShowInternal(string message, string title, Icon icon)
    {
        var owner = await GetMainWindowSafe();
        var box = MessageBoxManager.GetMessageBoxStandard(title, message,
            ButtonEnum.Ok, icon, WindowStartupLocation.CenterScreen);

        if (Dispatcher.UIThread.CheckAccess())
        {
            await box.ShowWindowDialogAsync(owner);
        }
        else
        {
            // The lambda returns the dialog's task, so awaiting InvokeAsync waits until the dialog
            // closes, not just until it opens.
            await Dispatcher.UIThread.InvokeAsync(() => box.ShowWindowDialogAsync(owner));
        }
    }

    /// <summary>
    /// 获取主窗口（线程安全）
    /// </summary>
    private static async Task<Window> GetMainWindowSafe()
    {
        if (Application.Current?.ApplicationLifetime is not IClassicDesktopStyleApplicationLifetime { MainWindow: { } mainWindow })
            throw new InvalidOperationException("主窗口未初始化，不能显示消息框！");

        if (Dispatcher.UIThread.CheckAccess())
            return mainWindow;

        // The window reference is already known; off the UI thread it is still handed back through
        // the dispatcher, so the caller waits until the UI thread runs the callback.
        return await Dispatcher.UIThread.InvokeAsync(() => mainWindow);
    }
}
