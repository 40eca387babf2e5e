/*
 * Drives message boxes and window helpers in the headless Avalonia app. Each test installs a main
 * window on the shared desktop lifetime and waits for the window that a call opens as owned by it.
 * It then raises the buttons' Click events and awaits the returned task. Both tests end by
 * clearing the main window and checking that the helpers throw InvalidOperationException.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Torbelio.Baselib.Windows;

namespace Torbelio.Baselib.Tests;

public class WindowTests
{
    /// <summary>
    /// The lifetime is a static shared by every test, so each test sets its own main window.
    /// </summary>
    private static Window UseMainWindow(bool show = true)
    {
        var main = new Window { Title = "main" };
        if (show) main.Show();
        TestApp.Desktop.MainWindow = main;
        return main;
    }

    private static Window WaitForDialog(Window owner)
    {
        // Runs queued UI work for up to 500 passes of 10 ms, about five seconds, until the owner
        // has a window. Assert.Single then fails on none or several.
        for (var i = 0; i < 500 && owner.OwnedWindows.Count == 0; i++)
        {
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(10);
        }
        return Assert.Single(owner.OwnedWindows);
    }

    private static void Click(Window dialog, string button)
    {
        // The button is found by its text, and ClickEvent is raised directly without pointer
        // input. RunJobs lets the handler finish before the test goes on.
        dialog.GetLogicalDescendants().OfType<Button>().Single(b => (string?)b.Content == button)
            .RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        Dispatcher.UIThread.RunJobs();
    }

    [AvaloniaFact]
    public async Task Message_boxes_show_their_text_and_return_the_button()
    {
        var main = UseMainWindow();

        var info = MessageBox.Info("Tray loaded", "Notice");
        var dialog = WaitForDialog(main);
        Assert.Equal("Notice", dialog.Title);
        Assert.Contains(dialog.GetLogicalDescendants().OfType<TextBlock>(), t => t.Text == "Tray loaded");
        Assert.Equal(["Ok"], dialog.GetLogicalDescendants().OfType<Button>().Select(b => (string?)b.Content));
        Click(dialog, "Ok");
        await info.WaitAsync(TimeSpan.FromSeconds(5));

        // Called from a worker thread, Confirm still opens a dialog owned by the main window.
        var confirm = Task.Run(() => MessageBox.Confirm("Start the run?"));
        Click(WaitForDialog(main), "Yes");
        Assert.True(await confirm.WaitAsync(TimeSpan.FromSeconds(5)));

        var refused = MessageBox.Confirm("Start the run?", "Confirm");
        Click(WaitForDialog(main), "No");
        Assert.False(await refused);

        // Closing the dialog without a button counts as No.
        var closed = MessageBox.Confirm("Start the run?");
        WaitForDialog(main).Close();
        Dispatcher.UIThread.RunJobs();
        Assert.False(await closed);

        var error = Task.Run(() => MessageBox.Error("Nozzle blocked"));
        var errorDialog = WaitForDialog(main);
        Assert.Equal("错误", errorDialog.Title);
        Click(errorDialog, "Ok");
        await error.WaitAsync(TimeSpan.FromSeconds(5));
        main.Close();

        TestApp.Desktop.MainWindow = null;
        await Assert.ThrowsAsync<InvalidOperationException>(() => MessageBox.Warning("no window"));
    }

    [AvaloniaFact]
    public async Task Windows_are_found_shown_and_closed()
    {
        var main = UseMainWindow();
        Assert.Same(main, WindowHelper.GetMainWindow());
        Assert.Same(main, WindowHelper.GetActiveWindow());
        var other = new Window();
        Assert.Same(other, WindowHelper.GetActiveWindow(other));

        var dialog = new Window();
        // The dialog takes the main window as owner and yields the value passed to Close.
        var answer = dialog.ShowDialogAsync<string>();
        Dispatcher.UIThread.RunJobs();
        Assert.Same(main, dialog.Owner);
        dialog.Close("chosen");
        Assert.Equal("chosen", await answer.WaitAsync(TimeSpan.FromSeconds(5)));

        var picker = new Window();
        var selected = "COM1";
        // The first call shows the window and stays pending; a second call while it is open
        // returns its own result at once. The first result is read at close, so it sees COM3;
        // calling SafeClose twice does not throw.
        var first = picker.ShowSingletonAsync(() => selected);
        Assert.True(picker.IsVisible);
        Assert.False(first.IsCompleted);
        Assert.Equal("now", await picker.ShowSingletonAsync(() => "now"));
        selected = "COM3";
        picker.SafeClose();
        picker.SafeClose();
        Assert.False(picker.IsVisible);
        Assert.Equal("COM3", await first.WaitAsync(TimeSpan.FromSeconds(5)));

        var hidden = new Window();
        // BringToTop shows a hidden window without leaving it Topmost.
        hidden.BringToTop();
        Assert.True(hidden.IsVisible);
        Assert.False(hidden.Topmost);
        hidden.SafeClose();
        main.Close();

        TestApp.Desktop.MainWindow = null;
        // With no main window the call throws at once rather than through the task.
        Assert.Throws<InvalidOperationException>(() => { _ = new Window().ShowDialogAsync<int>(); });
    }
}
