using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Themes.Fluent;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AvaloniaTestApplication(typeof(Torbelio.Baselib.Tests.TestApp))]

namespace Torbelio.Baselib.Tests;

/// <summary>The caller's application for tests that need Avalonia: headless, drawn with Skia, with a
/// classic desktop lifetime whose main window the tests set.</summary>
public class TestApp : Application
{
    public static readonly ClassicDesktopStyleApplicationLifetime Desktop = new();

    public override void RegisterServices()
    {
        ApplicationLifetime = Desktop;
        base.RegisterServices();
    }

    public override void Initialize() => Styles.Add(new FluentTheme());

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<TestApp>()
        .UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}
