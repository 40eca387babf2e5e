using Avalonia;
using Avalonia.Headless;
using Avalonia.Themes.Fluent;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AvaloniaTestApplication(typeof(Torbelio.Baselib.Tests.TestApp))]

namespace Torbelio.Baselib.Tests;

/// <summary>The caller's application for tests that need Avalonia: headless, drawn with Skia.</summary>
public class TestApp : Application
{
    public override void Initialize() => Styles.Add(new FluentTheme());

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<TestApp>()
        .UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}
