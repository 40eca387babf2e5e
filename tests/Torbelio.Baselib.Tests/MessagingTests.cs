/*
 * Exercises the messaging layer end to end with the handlers declared here. Wire replaces the
 * static MessageBus, MessageDispatcher and RequestDispatcher instances, registers this assembly's
 * services and handlers as singletons, and returns the provider. Each test then pulls its handler
 * instances back out of that provider, sends messages or requests, and awaits the handlers'
 * TaskCompletionSource results with a five-second limit. Because the dispatchers are process-wide
 * statics, every messaging test calls Wire before anything else. The last two tests build library
 * messages and SystemStates directly, without the dispatcher.
 */
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.Sensor;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Enums.Tray;
using Torbelio.Baselib.Extensions.Optics;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.Broadcast;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Messages.Camera;
using Torbelio.Baselib.Messaging.Messages.Inspect;
using Torbelio.Baselib.Messaging.Messages.Marking;
using Torbelio.Baselib.Messaging.Messages.Motion;
using Torbelio.Baselib.Messaging.Messages.Sensor;
using Torbelio.Baselib.Messaging.Messages.Optics;
using Torbelio.Baselib.Messaging.Messages.System;
using Torbelio.Baselib.Messaging.Requests;
using Torbelio.Baselib.Messaging.Response;
using Torbelio.Baselib.Model.Camera;
using Torbelio.Baselib.Model.Inspect;
using Torbelio.Baselib.Model.System;
using OldPhotoFactory = Torbelio.Baselib.Messaging.Message.Camera.PhotoCapturedMessageFactory;

namespace Torbelio.Baselib.Tests;

// The caller's handlers for the library's messages; the first one always fails.
public class FailingStatisticsHandler : IMessageHandler<ClearStatisticsMessage>
{
    /// <summary>
    /// Throws on every call. Dispatch_runs_handlers_directly_past_a_failing_one registers it next
    /// to StatisticsHandler and expects StatisticsHandler still to receive the message.
    /// </summary>
    public void Handle(ClearStatisticsMessage message) => throw new InvalidOperationException("handler failed");
}

public class AsyncStatisticsHandler : IAsyncMessageHandler<ClearStatisticsMessage>
{
    /// <summary>
    /// RunContinuationsAsynchronously keeps the awaiting test's continuation from running inline on
    /// the dispatcher's thread inside TrySetResult. TrySetResult is used instead of SetResult
    /// because this singleton can see several messages, and the first one wins.
    /// </summary>
    public readonly TaskCompletionSource<ClearStatisticsMessage> Received = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public async Task Handle(ClearStatisticsMessage message)
    {
        // Yielding first makes Handle return an unfinished task, so the dispatcher's await path is
        // the one being run.
        await Task.Yield();
        Received.TrySetResult(message);
    }
}

public class NoticeHandler : IMessageHandler<NoticeMessage>
{
    public readonly List<NoticeMessage> Notices = [];
    /// <summary>
    /// Handle takes the same lock the test uses when it reads Notices, because delivery can happen
    /// on another thread.
    /// </summary>
    public void Handle(NoticeMessage message) { lock (Notices) Notices.Add(message); }
}

/// <summary>
/// Records only the first message of type T. Later messages are dropped by TrySetResult, so tests
/// that send more than one check membership, not identity.
/// </summary>
public abstract class ReceivingHandler<T> : IMessageHandler<T>
{
    public readonly TaskCompletionSource<T> Received = new(TaskCreationOptions.RunContinuationsAsynchronously);
    public void Handle(T message) => Received.TrySetResult(message);
}

/// <summary>
/// Each closed subclass is its own concrete type, which lets Handler&lt;T&gt; pick exactly this
/// instance out of all the handlers registered for the same interface.
/// </summary>
public class StatisticsHandler : ReceivingHandler<ClearStatisticsMessage>;
public class MarkingResultHandler : ReceivingHandler<MarkingResultMessage>;
public class LoadingSensorHandler : ReceivingHandler<LoadingSensorMessage>;
public class AxisHomeHandler : ReceivingHandler<AxisHomeMessage>;
public class ClearAlarmHandler : ReceivingHandler<ClearAlarmMessage>;

public class RecipeRequestHandler : IRequestHandler<SetCurrentRecipeRequest, CommonResponse<object>>
{
    /// <summary>
    /// Completes at once with Success true and Data "set", which
    /// Requests_get_their_answer_or_time_out checks.
    /// </summary>
    public Task<CommonResponse<object>> Handle(SetCurrentRecipeRequest request) =>
        Task.FromResult(new CommonResponse<object>(true, "set", "done") { RequestId = "" });
}

// A request handler that fails: the sender times out and the process goes on.
public class FailingTemplateSizeHandler : IRequestHandler<CalculateTemplateSizeRequest, CommonResponse<object>>
{
    public async Task<CommonResponse<object>> Handle(CalculateTemplateSizeRequest request)
    {
        // The yield makes the exception fault the returned task instead of being thrown straight
        // from Handle.
        await Task.Yield();
        // The test expects the sender to see a TimeoutException and the run to carry on.
        throw new InvalidOperationException("sizing failed");
    }
}

// Handlers that no message type can be subscribed for; the others must still be.
public class AnyMessageHandler<T> : IMessageHandler<T> where T : MessageBase
{
    public void Handle(T message) { }
}

public class TextHandler : IMessageHandler<string>
{
    public void Handle(string message) { }
}

public interface ICounterService;
/// <summary>
/// Implements both the marker IMessageService and ICounterService. The first test asserts that
/// resolving the class and the interface yields the same singleton.
/// </summary>
public class CounterService : IMessageService, ICounterService;

public class MessagingTests
{
    /// <summary>
    /// Captures rendered log messages so the notice test can search them.
    /// </summary>
    private sealed class ListSink : ILogEventSink
    {
        public readonly List<string> Lines = [];
        /// <summary>
        /// Locked because log events can be emitted from dispatcher threads while the test reads
        /// Lines.
        /// </summary>
        public void Emit(LogEvent logEvent) { lock (Lines) Lines.Add(logEvent.RenderMessage()); }
    }

    /// <summary>
    /// Order matters: the provider must be built before the registry and the request dispatcher
    /// that read from it. RegisterAllMessages is called only after the new instances are stored in
    /// Current.
    /// </summary>
    private static ServiceProvider Wire()
    {
        // A fresh bus keeps subscriptions from an earlier test's Wire from reaching this one.
        MessageBus.Current = new MessageBus();
        var services = new ServiceCollection();
        var assembly = typeof(MessagingTests).Assembly;
        services.RegisterServices(ServiceLifetime.Singleton, assembly);
        services.RegisterHandlers(ServiceLifetime.Singleton, assembly);
        var provider = services.BuildServiceProvider();
        MessageDispatcher.Current = new MessageDispatcher(new MessageHandlerRegistry(provider), new AvaloniaUiScheduler().Scheduler);
        MessageDispatcher.Current.RegisterAllMessages();
        RequestDispatcher.Current = new RequestDispatcher(provider);
        RequestDispatcher.Current.RegisterAllMessages();
        return provider;
    }

    /// <summary>
    /// GetServices returns every implementation registered for the interface, so OfType narrows
    /// them to the one test class. For IMessageHandler&lt;ClearStatisticsMessage&gt;, both
    /// FailingStatisticsHandler and StatisticsHandler are registered, and asking for
    /// StatisticsHandler picks out that single instance. Single throws if none or more than one
    /// match.
    /// </summary>
    private static T Handler<T>(IServiceProvider provider, Type service) => provider.GetServices(service).OfType<T>().Single();

    [Fact]
    public async Task Send_numbers_stamps_and_delivers_to_every_handler()
    {
        using var provider = Wire();
        // Two resolves returning one instance shows the service is registered once as a singleton
        // and exposed under its interface as well.
        Assert.Same(provider.GetRequiredService<CounterService>(), provider.GetRequiredService<ICounterService>());
        var sync = Handler<StatisticsHandler>(provider, typeof(IMessageHandler<ClearStatisticsMessage>));
        var async = Handler<AsyncStatisticsHandler>(provider, typeof(IAsyncMessageHandler<ClearStatisticsMessage>));

        var first = new ClearStatisticsMessage(1);
        var message = new ClearStatisticsMessage(2);
        MessageDispatcher.Current.Send(first);
        MessageDispatcher.Current.Send(message);

        // The two messages are sent back to back, so their serial numbers must be consecutive: if
        // first gets n, message gets n + 1.
        Assert.Equal(first.Sn + 1, message.Sn);
        // Elapsed time is in nanoseconds, so 5e9 is the same five-second bound used for the waits.
        Assert.InRange(message.GetElapsedNs(), 0, 5e9);
        Assert.InRange(message.SentTime, DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow);
        ClearStatisticsMessage[] sent = [first, message];
        // Contains rather than Same, because each handler keeps whichever of the two messages
        // reached it first.
        Assert.Contains(await sync.Received.Task.WaitAsync(TimeSpan.FromSeconds(5)), sent);
        Assert.Contains(await async.Received.Task.WaitAsync(TimeSpan.FromSeconds(5)), sent);
    }

    [Fact]
    public async Task Sensor_axis_and_alarm_messages_carry_their_values_to_handlers()
    {
        using var provider = Wire();
        var sensor = Handler<LoadingSensorHandler>(provider, typeof(IMessageHandler<LoadingSensorMessage>));
        var axis = Handler<AxisHomeHandler>(provider, typeof(IMessageHandler<AxisHomeMessage>));
        var alarm = Handler<ClearAlarmHandler>(provider, typeof(IMessageHandler<ClearAlarmMessage>));

        MessageDispatcher.Current.Send(new LoadingSensorMessage(LoadingSensor.InfeedClampClosed, true));
        MessageDispatcher.Current.Send(new AxisHomeMessage("X1", true));
        var clear = new ClearAlarmMessage(true, false);
        MessageDispatcher.Current.Send(clear);

        var seen = await sensor.Received.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal((LoadingSensor.InfeedClampClosed, true), (seen.Sensor, seen.IsActive));
        // The message type's description text is compared exactly as stored.
        Assert.Equal("上料传感器", seen.MessageType.Desc);
        var home = await axis.Received.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(("X1", true), (home.AxisCode, home.IsFastVelocity));
        Assert.Same(clear, await alarm.Received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        // A positive Sn shows Send stamped the message before delivering it.
        Assert.True(clear.Sn > 0);
    }

    [Fact]
    public async Task Dispatch_runs_handlers_directly_past_a_failing_one()
    {
        using var provider = Wire();
        var sync = Handler<StatisticsHandler>(provider, typeof(IMessageHandler<ClearStatisticsMessage>));
        var async = Handler<AsyncStatisticsHandler>(provider, typeof(IAsyncMessageHandler<ClearStatisticsMessage>));
        var message = new ClearStatisticsMessage(3);

        // Dispatch runs the handlers on the calling thread. The task is already complete on the
        // next line without any await, even though FailingStatisticsHandler threw in the same
        // dispatch.
        MessageDispatcher.Current.Dispatch(message);
        Assert.True(sync.Received.Task.IsCompleted);
        Assert.Same(message, sync.Received.Task.Result);
        // DispatchAsync is awaited, so the async handler has finished and its result can be read
        // with Result.
        await MessageDispatcher.Current.DispatchAsync(message);
        Assert.Same(message, async.Received.Task.Result);
    }

    [Fact]
    public async Task Notices_get_error_codes_log_lines_and_auto_success_texts()
    {
        using var provider = Wire();
        var sink = new ListSink();
        // Replaces Serilog's global logger with one that sends every level to the list sink,
        // before the library logger is initialised.
        Log.Logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.Sink(sink).CreateLogger();
        Torbelio.Baselib.Logs.Logger.Init(new Torbelio.Baselib.Logs.LoggerSettings());
        var notices = Handler<NoticeHandler>(provider, typeof(IMessageHandler<NoticeMessage>));
        var marking = Handler<MarkingResultHandler>(provider, typeof(IMessageHandler<MarkingResultMessage>));

        var warning = NoticeMessage.Warning("low ink");
        var error = NoticeMessage.Error("nozzle blocked");
        var info = NoticeMessage.Info("started");
        MessageDispatcher.Current.Send(warning);
        MessageDispatcher.Current.Send(error);
        MessageDispatcher.Current.Send(info);
        // A warning followed by an error gets consecutive error codes, while an info notice keeps
        // code 0.
        Assert.Equal(warning.ErrorCode + 1, error.ErrorCode);
        Assert.Equal(0, info.ErrorCode);
        // The error's log line holds its code followed by "]" as well as the notice text.
        lock (sink.Lines) Assert.Contains(sink.Lines, l => l.Contains($"{error.ErrorCode}]") && l.Contains("nozzle blocked"));

        var result = new MarkingResultMessage { Result = new InspectionResult { Status = InspectStatus.Marked } };
        MessageDispatcher.Current.Send(result);
        await marking.Received.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // After the marking handler has run, the test waits a little longer for the success notice
        // that the MarkingResultMessage produces.
        await Task.Delay(100);
        lock (notices.Notices)
        {
            // Exactly one Success notice is expected. Its content joins the message type's
            // description and the inspection status's description with ": ".
            var success = Assert.Single(notices.Notices, n => n.NoticeType == NoticeType.Success);
            Assert.Equal($"{MessageType.MarkingResult.Desc}: {InspectStatus.Marked.Desc}", success.Content);
        }
        // An inspection result built from an empty collection renders as " OK".
        Assert.Equal(" OK", new InspectionResultMessage { Result = new([]) }.Content);
        // Flushes and releases the global logger set up above.
        Log.CloseAndFlush();
    }

    [Fact]
    public async Task Requests_get_their_answer_or_time_out()
    {
        using var provider = Wire();
        var request = new SetCurrentRecipeRequest();
        // Sends the request with a limit of 2000 and awaits the typed response.
        var response = await RequestDispatcher.Current.Send<SetCurrentRecipeRequest, CommonResponse<object>>(request, 2000);
        Assert.Equal(request.RequestId, response.RequestId);
        Assert.True(response.Success);
        Assert.Equal("set", response.Data);

        // Sent from a pool thread, as a service would: the failing handler must not end the process.
        await Assert.ThrowsAsync<TimeoutException>(() => Task.Run(() =>
            RequestDispatcher.Current.Send<CalculateTemplateSizeRequest, CommonResponse<object>>(new CalculateTemplateSizeRequest(), 100)));
        // Gives the failing handler's task time to finish before the provider is disposed.
        await Task.Delay(100);
    }

    /// <summary>
    /// Minimal IImageBase that carries only width and height. Its pixel data is empty and its pixel
    /// type is fixed at Mono8.
    /// </summary>
    private sealed class Image(uint width, uint height) : IImageBase
    {
        public uint Width => width;
        public uint Height => height;
        public IntPtr PixelDataPtr => IntPtr.Zero;
        public byte[] PixelData => [];
        public PixelType PixelType => PixelType.Mono8;
        public ulong ImageSize => Width * Height;
        public object Clone() => this;
        public void Dispose() { }
    }

    /// <summary>
    /// Frame serves as both the camera frame and the grabbed-event arguments. Its fixed values
    /// (exposure 8000, gain 1.5, brightness 120, trigger index 4) are what the photo assertions
    /// expect.
    /// </summary>
    private sealed record Frame(IImageBase Image, long FrameLen, int FrameNum) : ICameraFrame, IFrameGrabbedEventArgs
    {
        public long DevTimeStamp => 0; public long HostTimeStamp => 0; public int SecondCount => 0;
        public int CycleCount => 0; public int CycleOffset => 0; public double Gain => 1.5;
        public long ExposureTime => 8000; public int AverageBrightness => 120; public int Red => 0;
        public int Green => 0; public int Blue => 0; public int FrameCount => 0; public int TriggerIndex => 4;
        public int Input => 0; public int Output => 0; public int OffsetX => 0; public int OffsetY => 0;
        public int LostPacket => 0;
        public ICameraFrame CameraFrame => this;
        public CapturePurpose CapturePurpose => CapturePurpose.Inspection;
        public void Dispose() { }
    }

    [Fact]
    public void Library_messages_are_built_from_their_inputs()
    {
        Assert.Same(NoticeType.Debug, NoticeMessage.Debug("d").NoticeType);
        Assert.Same(NoticeType.Success, NoticeMessage.Success("s").NoticeType);
        // A null content becomes an empty string.
        Assert.Equal("", new NoticeMessage(null!, NoticeType.Info).Content);

        var image = new byte[] { 1, 2 };
        Assert.IsType<TemplateExtractPhotoGrabbedMessage>(PhotoCapturedMessageFactory.Create(CapturePurpose.TemplateExtract, 1, image));
        Assert.IsType<OpticalDetectPhotoGrabbedMessage>(PhotoCapturedMessageFactory.Create(CapturePurpose.OpticalDetect, 1, image));
        Assert.IsType<TrayBrowsePhotoGrabbedMessage>(PhotoCapturedMessageFactory.Create(CapturePurpose.TrayBrowse, 1, image));
        var grabbed = Assert.IsType<InspectionTakePhotoGrabbedMessage>(PhotoCapturedMessageFactory.Create(CapturePurpose.Inspection, 3, image));
        Assert.Equal(3, grabbed.CameraId);
        Assert.Same(image, grabbed.Image);
        // A purpose outside the four handled ones throws NotSupportedException.
        Assert.Throws<NotSupportedException>(() => PhotoCapturedMessageFactory.Create(new CapturePurpose("Other", "其它"), 1, image));

        // The test expects FrameNum 4 to map to workpiece 1 on the back surface, and a start
        // message with arguments (1, 5) to map to workpiece 2 on the front surface.
        grabbed.FrameNum = 4;
        Assert.Equal(1, grabbed.WorkpieceIndex);
        Assert.Same(SurfaceType.Back, grabbed.SurfaceType);
        var start = new InspectionTakePhotoStartMessage(1, 5);
        Assert.Equal(2, start.WorkpieceIndex);
        Assert.Same(SurfaceType.Front, start.SurfaceType);

        // The aliased factory from the other namespace is checked separately, through
        // FromFrameEvent.
        var photo = OldPhotoFactory.Create(CapturePurpose.Inspection, 2, image);
        photo.FromFrameEvent(new Frame(new Image(5120, 4096), 5120L * 4096, 7));
        // The frame length is 5120 × 4096 = 20,971,520, which fits in an int.
        Assert.Equal((5120, 4096, 5120 * 4096), (photo.Width, photo.Height, photo.FrameLength));
        Assert.Equal((8000L, 1.5, 120, 7, 4), (photo.ExposureTime, photo.Gain, photo.AverageBrightness, photo.FrameNum, photo.TriggerIndex));
        Assert.Same(PixelType.Mono8, photo.PixelType);
    }

    [Fact]
    public void System_states_follow_status_messages()
    {
        var states = new SystemStates();
        var running = SystemState.Running;
        // A single Paused component among four is enough to make IsAllRunning false.
        states.SetStatus(new SystemStatusMessage(running, running, running, SystemState.Paused));
        Assert.False(states.IsAllRunning);
        states.SetStatus(new SystemStatusMessage(running, running, running, running));
        Assert.True(states.IsAllRunning);
        Assert.Equal("App: 运行中, Camera: 运行中, Motion: 运行中, Marking: 运行中", states.ToString());
    }
}
