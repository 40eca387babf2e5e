/*
 * Checks the library's device-side mappings: camera SDK return codes turned into results and
 * messages, device settings turned into SDK values, and members found by code, number or file
 * path. It also checks pause-and-resume planning of axis moves, the allowed changes of two
 * separate axis-state types, and copies of device records. Each test builds its inputs inline and
 * asserts fixed expected values, with no state shared between tests.
 */
using Torbelio.Baselib.Enums.Hik;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Extensions.Hik;
using Torbelio.Baselib.Extensions.Optics;
using Torbelio.Baselib.Model.Devices;
using Torbelio.Baselib.Model.Motion;
using MotionAxisState = Torbelio.Baselib.Enums.Motion.AxisState;
using StateAxisState = Torbelio.Baselib.Enums.State.AxisState;

namespace Torbelio.Baselib.Tests;

public class DeviceTests
{
    [Fact]
    public void Camera_sdk_return_codes_become_results()
    {
        // A zero code counts as success and carries the data through. A failing code keeps the raw
        // code and takes its message from the code table. A code that is not in the table gives a
        // null message.
        var ok = HikReturnCode.ToResult(0, "frame");
        Assert.True(ok.IsSuccess);
        Assert.Equal("frame", ok.Data);
        var failed = HikReturnCode.ToResult<string>(unchecked((int)0x80000007), null);
        Assert.False(failed.IsSuccess);
        Assert.Equal(unchecked((int)0x80000007), failed.Code);
        Assert.Equal("无数据", failed.Message);
        Assert.Equal("采集超时", HikReturnCode.ToErrorMessage(unchecked((int)0x80000101)));
        Assert.Null(HikReturnCode.ToErrorMessage(12345));
    }

    [Fact]
    public void Device_settings_map_to_sdk_values()
    {
        // A shutter mode built ad hoc, outside the known members, maps to 0xFF instead of
        // throwing.
        Assert.Equal((0, 1, 0xFF), (ShutterMode.Global.ToByte(), ShutterMode.Rolling.ToByte(), new ShutterMode("Other", "x").ToByte()));
        // The three transport layers map to the distinct values 1, 4 and 256.
        Assert.Equal((1u, 4u, 256u), (TransportLayerType.GigE.ToHik(), TransportLayerType.Usb3V.ToHik(), TransportLayerType.Cxp.ToHik()));
        Assert.Same(CameraBrand.Hikrobot, CameraBrand.OfCode("Gev"));
        Assert.Same(CameraBrand.Basler, CameraBrand.OfCode("Basler"));
        Assert.Null(CameraBrand.OfCode("Nobody"));
        // An axis number with no matching camera axis, 9 here, falls back to Camera1 instead of
        // failing.
        Assert.Same(AlisAxesType.Camera3, AlisAxesType.GetCameraAxis(3));
        Assert.Same(AlisAxesType.Camera1, AlisAxesType.GetCameraAxis(9));
        Assert.True(SystemOperation.EmergencyStop.IsStop());
        Assert.False(SystemOperation.Start.IsStop());
        Assert.Equal("CircleCutFrontV2.onnx", AiModelType.CircleCutFront.ModelFilename("2"));
        // TrayTemplateInfo is expected to share the CircleCutFront model file, so one file name
        // serves two members.
        Assert.Equal("CircleCutFrontV2.onnx", AiModelType.TrayTemplateInfo.ModelFilename("2"));
        // A lowercase file name with a V3 suffix still resolves to its member. Paths that match
        // nothing, and blank paths, give null.
        Assert.Same(AiModelType.AlisSingleDetectBack, AiModelType.GetByPath("/models/alissingledetectbackV3.onnx"));
        Assert.Null(AiModelType.GetByPath("/models/other.onnx"));
        Assert.Null(AiModelType.GetByPath(" "));
    }

    [Fact]
    public void Axis_moves_are_planned_paused_and_resumed()
    {
        // Absolute move at speed 50 to position 100, sequence 7, started from 10. Captured at 60
        // it has 40 left and resumes toward the same target, 100.
        var absolute = MotionIntent.CreateAbsolute("X", 50, 100, 7, false, true, 10);
        absolute.Capture(60);
        Assert.Equal((40.0, 100.0), (absolute.Remaining, absolute.ResumeTarget()));

        // Relative move of 50 from a start of 10, so it ends at 60. Captured at 30 it has 30 left,
        // and the resume target is that remaining distance, 30, not a position.
        var relative = MotionIntent.CreateRelative("Y", 20, 50, 8, true, false, 10);
        relative.Capture(30);
        Assert.Equal((30.0, 30.0), (relative.Remaining, relative.ResumeTarget()));
        // Without a start position a relative move has nothing to measure progress from, so
        // Capture throws.
        Assert.Throws<InvalidOperationException>(() => MotionIntent.CreateRelative("Y", 20, 50, 8, true, false).Capture(30));

        // Capturing the clone at 40 leaves 20 on the copy while the original keeps its 30, so the
        // clone holds its own progress. Speed, home flag and sequence are carried over.
        var copy = relative.Clone();
        copy.Capture(40);
        Assert.Equal((20.0, 30.0), (copy.Remaining, relative.Remaining));
        Assert.Equal((20.0, true, 8L), (copy.Speed, copy.HomeAfterMove, copy.MotionSeq));
        Assert.Equal("MotionIntent AxisName = Y, Speed = 20, IsAbsolute = False, Target = 50, Remaining = 20, StartPosition = 10, " +
                     "HomeAfterMove = True, Async = False, MotionSeq = 8", copy.ToString());
    }

    [Fact]
    public void Axis_state_changes_are_checked()
    {
        // The two AxisState types have separate rules. The motion one allows Paused to Resuming
        // but not straight to Running, and refuses a null target. The state one lets Completed
        // restart to Running but not Idle jump to Completed.
        Assert.True(MotionAxisState.Paused.CanTransitionTo(MotionAxisState.Resuming));
        Assert.False(MotionAxisState.Paused.CanTransitionTo(MotionAxisState.Running));
        Assert.False(MotionAxisState.Canceled.CanTransitionTo(null!));
        Assert.True(StateAxisState.Completed.CanTransitionTo(StateAxisState.Running));
        Assert.False(StateAxisState.Idle.CanTransitionTo(StateAxisState.Completed));
        Assert.True(MotionAxisState.Running.CanTransitionTo(MotionAxisState.Canceled));
        Assert.True(StateAxisState.Paused.CanTransitionTo(StateAxisState.Canceled));
    }

    [Fact]
    public void Devices_clone_with_every_field()
    {
        // Two base types, each with its own field set, and two derived types. Each gets the same
        // common fields and must keep them and its runtime type through Clone.
        DeviceBase[] devices = [new CameraDeviceBase { Gain = 3 }, new LensDeviceBase { FocalLength = 16 }, new CameraDevice(), new LensDevice()];
        foreach (var device in devices)
        {
            device.Dimensions = (1, 2, 3);
            device.RatedVoltage = 24;
            device.Power = 5;
            device.TemperatureRange = (0, 40);
            device.HumidityRange = (10, 90);
            var copy = device.Clone();
            Assert.Equal(device.GetType(), copy.GetType());
            Assert.Equal(((1.0, 2.0, 3.0), 24, 5, (0.0, 40.0), (10.0, 90.0)),
                (copy.Dimensions, copy.RatedVoltage, copy.Power, copy.TemperatureRange, copy.HumidityRange));
        }
        // The typed Clone calls return the base type's own copy, so Gain and FocalLength survive
        // next to the shared fields.
        var cameraCopy = ((CameraDeviceBase)devices[0]).Clone();
        var lensCopy = ((LensDeviceBase)devices[1]).Clone();
        Assert.Equal((3.0, 24), (cameraCopy.Gain, cameraCopy.RatedVoltage));
        Assert.Equal((16.0, 24), (lensCopy.FocalLength, lensCopy.RatedVoltage));
    }
}
