/*
 * Checks the host and the utility helpers: module start-up order, application and image paths,
 * logging into per-module, combined and error files, time probes and waits, native library calls,
 * text and IP conversion, random values, login and password reset. RecordingModule writes every
 * call into a shared list so the order across modules and phases can be compared. The login and
 * password tests build their user tables in memory around a TestEncryptor. The path test works in
 * its own unique temp folder and deletes it; the logging test reads the application's logs folder.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Events;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Extensions;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Model.UserInfo;
using Torbelio.Baselib.Module;
using Torbelio.Baselib.Service;
using Torbelio.Baselib.Utils;
using Torbelio.Baselib.Utils.Files;
using Torbelio.Baselib.Utils.Time;

namespace Torbelio.Baselib.Tests;

public class HostAndUtilityTests
{
    /// <summary>
    /// Registers itself as a singleton. With two modules of this class, the later registration is
    /// the one the container resolves.
    /// </summary>
    private sealed class RecordingModule(string name, List<string> calls) : IModule
    {
        public void Register(IServiceCollection services)
        {
            calls.Add($"register {name}");
            services.AddSingleton(this);
        }

        public Task Initialize(IServiceProvider serviceProvider)
        {
            // Records whether PathManager resolves when Initialize runs, which shows the host has
            // registered it by then.
            calls.Add($"init {name} {serviceProvider.GetService<PathManager>() is not null}");
            return Task.CompletedTask;
        }

        public async Task LazyLoadAsync(IServiceProvider serviceProvider)
        {
            // Yields first so the lazy phase really runs asynchronously. The expected order still
            // has a before b, so the modules are expected to be awaited one at a time.
            await Task.Yield();
            calls.Add($"lazy {name}");
        }
    }

    [Fact]
    public async Task Host_registers_and_runs_modules_in_order()
    {
        var calls = new List<string>();
        IModule[] modules = [new RecordingModule("a", calls), new RecordingModule("b", calls)];
        using var host = HostHelper.Create([], modules, services => calls.Add("extra"));
        await HostHelper.Initialize(modules, host.Services);
        await HostHelper.LazyLoadAsync(modules, host.Services);

        // Expected order: every Register, then the extra services callback, then each Initialize,
        // then each lazy load, each phase in array order.
        Assert.Equal(["register a", "register b", "extra", "init a True", "init b True", "lazy a", "lazy b"], calls);
        Assert.Same(modules[1], host.Services.GetRequiredService<RecordingModule>());
    }

    [Fact]
    public void Path_manager_resolves_application_paths()
    {
        var paths = new PathManager();
        // Every application path hangs off the folder above the binaries, and a library name zz
        // becomes libzz.so.
        var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, ".."));
        Assert.Equal(Path.Combine(root, "configs", "a.json"), paths.GetConfigPath("a.json"));
        Assert.Equal(Path.Combine(root, "models", "m.onnx"), paths.GetModelPath("m.onnx"));
        Assert.Equal(Path.Combine(root, "libs", "libzz.so"), paths.GetLibraryPath("zz"));
        Assert.Equal(Path.Combine(root, "temp", "t"), paths.GetTempPath("t"));
        Assert.Equal(Path.Combine(root, "data", "d"), paths.GetDataPath("d"));
        Assert.Equal(Path.Combine(root, "logs", "l"), paths.GetLogPath("l"));

        var imageRoot = Path.Combine(Path.GetTempPath(), $"paths-{Guid.NewGuid():N}");
        paths.SetImageConfig(imageRoot, ImageFormat.Png);
        // Station 3 and index 5 become ws03 and 03_005, under today's date folder and the tray
        // name T1. Back adds _1 and the true flag adds _d; Front gives _0 with no suffix. The
        // folder is created as a side effect.
        var saving = paths.GetSavingImagePath(3, "T1", 5, SurfaceType.Back, true);
        Assert.Equal(Path.Combine(imageRoot, "images", "savingImages", DateTime.Now.ToString("yyyyMMdd"), "ws03", "T1",
            "03_005", "03_005_1_d.png"), saving);
        Assert.True(Directory.Exists(Path.GetDirectoryName(saving)));
        Assert.EndsWith("03_005_0.png", paths.GetSavingImagePath(3, "T1", 5, SurfaceType.Front));

        var temp = paths.GetTempImagePath("x", "y.png");
        Assert.Equal(Path.Combine(imageRoot, "images", "tempImages", "x", "y.png"), temp);
        Assert.True(Directory.Exists(Path.GetDirectoryName(temp)));
        // Snapshot names carry the camera number and a timestamp with six trailing digits. A temp
        // image path with no parts throws ArgumentException.
        var snapshot = paths.GenerateSnapshotPath(2);
        Assert.StartsWith(Path.Combine(imageRoot, "images", "snapshots", "CAM2"), snapshot);
        Assert.Matches(@"CAM2_\d{8}_\d{6}_\d{6}\.png$", snapshot);
        Assert.Throws<ArgumentException>(() => paths.GetTempImagePath());
        Directory.Delete(imageRoot, true);
    }

    [Fact]
    public void Library_messages_land_in_the_module_log_file_at_its_level()
    {
        // Bootstrap writes its own bootstrap file. The global level is Debug but Torbelio.Baselib
        // is raised to Warning, so info from this library must not reach the baselib file.
        LogConfigurator.Bootstrap();
        var settings = new LoggerSettings { ConsoleLogging = false, LogLevel = LogEventLevel.Debug };
        settings.LogLevels["Torbelio.Baselib"] = LogEventLevel.Warning;
        LogConfigurator.CreateLogger(settings);
        var tag = Guid.NewGuid().ToString("N");
        ConsoleHelper.Info($"info {tag}");
        ConsoleHelper.Warning($"warn {tag}");
        ConsoleHelper.Error($"error {tag}");
        // The caller file decides the module, so a path with Torbelio.Baselib deeper in the tree
        // still lands in the baselib file.
        Logger.Warning($"nested {tag}", callerFile: "/home/u/src/work/src/Torbelio.Baselib/Logs/A.cs");
        var ran = false;
        // The action must run even though the message is below the module's level, as the assert
        // on ran shows.
        Logger.Debug($"hidden {tag}", action: () => ran = true, callerFile: "/home/u/src/Torbelio.Baselib/Logs/A.cs");
        Assert.True(ran);
        Log.CloseAndFlush();
        // Flushes and closes the test's logger, then sets up one with default settings for
        // whatever logs next.
        Logger.Init(new LoggerSettings());

        var logDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "logs"));
        // Each file is opened with FileShare.ReadWrite because the newly initialised logger may
        // still hold it. Every file with the prefix is read and the texts are joined.
        string Read(string prefix) => string.Concat(Directory.GetFiles(logDir, $"{prefix}*.log")
            .Select(f => { using var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)); return r.ReadToEnd(); }));
        var module = Read("baselib");
        Assert.Contains($"warn {tag}", module);
        Assert.Contains($"error {tag}", module);
        Assert.DoesNotContain($"info {tag}", module);
        Assert.Contains($"nested {tag}", module);
        Assert.Contains($"warn {tag}", Read("all"));
        // The error file takes only errors: the warning reaches the combined all file but not this
        // one.
        var errors = Read("error");
        Assert.Contains($"error {tag}", errors);
        Assert.DoesNotContain($"warn {tag}", errors);
        Assert.NotEmpty(Directory.GetFiles(logDir, "bootstrap*.log"));
    }

    [Fact]
    public void Time_probes_measure_in_their_units()
    {
        // A 50 ms sleep must show in the node's total and step costs, the probe's total and its
        // start time. The upper bound is wide so slow machines still pass, and ToString prints the
        // total with three decimals in the probe's unit.
        var probe = new TimeProbe("p", TimeUnit.Milliseconds);
        Thread.Sleep(50);
        var node = probe.Check("slept");
        Assert.InRange(node.TotalCost.TotalMilliseconds, 45, 1000);
        Assert.InRange(node.CurrentCost.TotalMilliseconds, 45, 1000);
        Assert.InRange(probe.TotalTime.TotalMilliseconds, 45, 1000);
        Assert.InRange((DateTime.UtcNow - probe.StartTime).TotalMilliseconds, 45, 1000);
        Assert.Matches(@"^Total: \d+\.\d{3} ms$", probe.ToString());

        var seconds = new TimeProbe("s", TimeUnit.Seconds);
        Thread.Sleep(20);
        seconds.Check("n");
        // The second line of the details holds the checkpoint. Its second space-separated token is
        // the cost in seconds, so a 20 ms sleep reads as about 0.02.
        var line = seconds.GetDetails().Split('\n')[1];
        var value = double.Parse(line.Split(' ')[1], System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(value, 0.015, 1);
        Assert.EndsWith(" s", line.TrimEnd());

        var waited = Stopwatch.StartNew();
        // Spin must wait at least the given milliseconds and must reject NaN.
        PrecisionWait.Spin(5);
        Assert.True(waited.Elapsed.TotalMilliseconds >= 5);
        Assert.Throws<ArgumentOutOfRangeException>(() => PrecisionWait.Spin(double.NaN));

        // 1.5 s gives 1500 ms. 2500 ms gives 2 s, so a half does not round up here.
        Assert.Equal(1500, TimeSpan.FromSeconds(1.5).ToTime(TimeUnit.Milliseconds));
        Assert.Equal(2, TimeSpan.FromMilliseconds(2500).ToTimeRound(TimeUnit.Seconds));

        var manage = TimeProbeManage.Instance;
        // Passing false returns the stored probe for a name. Calling without it gives a new probe
        // that does not replace the stored one, since RemoveProbe still hands back the first.
        var shared = manage.GetProbe("shared", false);
        Assert.Same(shared, manage.GetProbe("shared", false));
        Assert.NotSame(shared, manage.GetProbe("shared"));
        Assert.True(manage.RemoveProbe("shared", out var removed));
        Assert.Same(shared, removed);
    }

    /// <summary>
    /// Cdecl delegate matching the C signature int abs(int), so the export can be called through
    /// its function pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int Abs(int value);

    [Fact]
    public void Native_library_exports_are_called_through_delegates()
    {
        // Loads the C library by its glibc soname, which ties this test to Linux. A missing export
        // throws EntryPointNotFoundException; a missing library gives IntPtr.Zero and leaves an
        // error text naming the file.
        var libc = DllUtils.LoadNativeLibrary("libc.so.6");
        Assert.NotEqual(IntPtr.Zero, libc);
        Assert.Equal(42, DllUtils.GetStaticFunction<Abs>(libc, "abs")(-42));
        Assert.Throws<EntryPointNotFoundException>(() => DllUtils.GetStaticFunction<Abs>(libc, "no_such_export"));

        var missing = DllUtils.LoadNativeLibrary("/no/such/libmissing.so");
        var error = DllUtils.GetLastError();
        Assert.Equal(IntPtr.Zero, missing);
        Assert.Contains("libmissing.so", error);
    }

    [Fact]
    public void Text_converts_to_numbers()
    {
        // Plain digits read as decimal, while 1A and ff come out as hex and FFFFFFFF wraps to -1
        // as an int. The lowercase 0x prefix is accepted, but 0X1F and the comma in 1,5 fall back
        // to the given defaults.
        Assert.Equal(10, "10".ToInt());
        Assert.Equal(123u, "123".ToUInt());
        Assert.Equal(26, "1A".ToInt());
        Assert.Equal(16L, "0x10".ToLong());
        Assert.Equal(255UL, "ff".ToULong());
        Assert.Equal(-1, "FFFFFFFF".ToInt());
        Assert.Equal(7, "0X1F".ToInt(7));
        Assert.Equal(5u, "xyz".ToUInt(5));
        Assert.Equal(1.5f, "1.5".ToFloat());
        Assert.Equal(9d, "1,5".ToDouble(9));

        // One Name: value line per property, with Zero left out because its value is 0. Carriage
        // returns are stripped so either newline style passes.
        Assert.Equal("Name: n\nCount: 3", new Sample { Name = "n", Count = 3 }.ToDetailString().Replace("\r", ""));
        Assert.Equal("1.2.3.4", "1.2.3.4".ToIpUint().ToIpString());
        Assert.Equal(0x04030201u, "1.2.3.4".ToIpUint());
        Assert.Equal(0u, "1.2.3".ToIpUint());

        var text = RandomUtils.RandomString(12, includeDigits: false);
        Assert.Matches("^[A-Za-z]{12}$", text);
        Assert.All(Enumerable.Range(0, 50), _ => Assert.InRange(RandomUtils.RandomInt(1, 3), 1, 3));
        // RandomDate drops the time of day, so a start at 10:00 on the first day still allows
        // midnight of that day. An end before the start makes RandomDateTime throw.
        var day = RandomUtils.RandomDate(new DateTime(2026, 1, 1, 10, 0, 0), new DateTime(2026, 1, 3));
        Assert.Equal(TimeSpan.Zero, day.TimeOfDay);
        Assert.InRange(day, new DateTime(2026, 1, 1), new DateTime(2026, 1, 3));
        Assert.Throws<ArgumentException>(() => RandomUtils.RandomDateTime(DateTime.Now, DateTime.Now.AddDays(-1)));
    }

    private class Sample
    {
        public string Name { get; set; } = "";
        public int Count { get; set; }
        public double Zero { get; set; }
    }

    [Fact]
    public void Login_checks_each_rule()
    {
        // One user has a hash made for secret and the other a null hash, so each failing rule
        // produces its own message.
        var encryptor = new TestEncryptor();
        var users = new Dictionary<string, User>
        {
            ["admin"] = new() { Username = "admin", PasswordHash = encryptor.MakePasswordHash("admin", "secret") },
            ["root"] = new() { Username = "root", PasswordHash = null! }
        };
        var login = new LoginService(encryptor, users);

        Assert.Same(LoginResult.Success, login.Login("admin", "secret", out var message));
        Assert.Equal("用户登录成功！", message);
        Assert.Same(LoginResult.Failed, login.Login(" ", "secret", out message));
        Assert.Equal("请输入用户名!", message);
        Assert.Same(LoginResult.Failed, login.Login("admin", "", out message));
        Assert.Equal("请输入密码!", message);
        Assert.Same(LoginResult.Failed, login.Login("bob", "secret", out message));
        Assert.Equal("用户不存在!", message);
        Assert.Same(LoginResult.Failed, login.Login("admin", "wrong", out message));
        Assert.Equal("用户密码错误！", message);
        Assert.Same(LoginResult.Failed, login.Login("root", "secret", out message));
        Assert.Equal("用户密码未设置！", message);
    }

    [Fact]
    public void Password_reset_follows_the_creator_rules()
    {
        // superuser is not in the user table, yet a reset it makes with password super is expected
        // to succeed with this encryptor.
        var encryptor = new TestEncryptor("super");
        var users = new Dictionary<string, User>
        {
            ["operator"] = new() { Username = "operator", PasswordHash = "x" },
            ["admin"] = new() { Username = "admin", PasswordHash = encryptor.MakePasswordHash("admin", "adminpw") },
            ["root"] = new() { Username = "root", PasswordHash = "" }
        };
        var service = new PasswordService(encryptor, users);

        // The target is found regardless of case, but the new hash is made with the name as
        // passed, OPERATOR.
        var bySuper = service.Reset("OPERATOR", "superuser", "super", "newpass1");
        Assert.True(bySuper.IsSuccess);
        Assert.Equal(encryptor.MakePasswordHash("OPERATOR", "newpass1"), bySuper.PasswordHash);
        Assert.True(service.Reset("operator", "admin", "adminpw", "newpass2").IsSuccess);

        // A rejected reset reports the user it was to change. A creator whose stored hash is empty
        // fails as a wrong creator password, and that result names the creator instead.
        var rejected = service.Reset("operator", "admin", "wrong", "newpass2");
        Assert.False(rejected.IsSuccess);
        Assert.Equal("operator", rejected.Username);
        Assert.Equal("创建人密码错误", service.Reset("operator", "root", "any", "p").Message);
        Assert.Equal("root", service.Reset("operator", "root", "any", "p").Username);
        Assert.Equal("创建人不存在或无权限", service.Reset("operator", "nobody", "any", "p").Message);
        Assert.Equal("用户不存在", service.Reset("ghost", "superuser", "super", "p").Message);

        // A valid password has at least 8 characters and matches its confirmation; a valid pair
        // leaves the message null.
        Assert.True(service.Validate("12345678", "12345678", out var message));
        Assert.Null(message);
        Assert.False(service.Validate("1234567", "1234567", out message));
        Assert.Equal("密码不能小于8位", message);
        Assert.False(service.Validate("12345678", "12345679", out _));
        Assert.Equal(encryptor.MakePasswordHash("a", "b"), service.MakeHash("a", "b"));
    }
}
