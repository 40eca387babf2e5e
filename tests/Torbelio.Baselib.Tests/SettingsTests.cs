/*
 * Round-trips each settings class by saving it and loading a fresh instance through the same
 * PathManager, then checks that clones are deep, that look-ups fall back to defaults, and that
 * Validate either clamps values or throws. xUnit creates a new SettingsTests instance for each
 * test, so each test gets its own PathManager. Save writes to wherever that manager points, and a
 * later Load in the same test reads the file back. The last test checks that BaseEnum.OfCode
 * returns the same static member for its code.
 */
using Serilog.Events;
using Torbelio.Baselib.Config.Ai;
using Torbelio.Baselib.Config.Common;
using Torbelio.Baselib.Config.Motion;
using Torbelio.Baselib.Config.Optics;
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Enums.Inspect;
using Torbelio.Baselib.Enums.Marking;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Enums.State;
using Torbelio.Baselib.Enums.User;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Model.Motion;
using Torbelio.Baselib.Model.UserInfo;
using Torbelio.Baselib.Module;
using AxisInfo = Torbelio.Baselib.Model.Motion.AxisInfo;
using AxisVelocity = Torbelio.Baselib.Config.Motion.AxisVelocity;
using LoggerSettings = Torbelio.Baselib.Logs.LoggerSettings;

namespace Torbelio.Baselib.Tests;

public class SettingsTests
{
    private readonly PathManager _paths = new();

    [Fact]
    public void Settings_files_come_back_as_saved()
    {
        var common = new CommonSettings(_paths);
        common.Users["amy"] = new User { Username = "amy", PasswordHash = "h", Status = UserStatus.Disabled };
        common.System.WorkstationCount = 7;
        common.System.ImageFormat = ImageFormat.Png;
        common.Logger.LogLevels["Torbelio.Baselib"] = LogEventLevel.Warning;
        common.Save();
        // A second instance is loaded so the values must come from the saved file, not from shared
        // objects.
        var loadedCommon = new CommonSettings(_paths);
        loadedCommon.Load();
        Assert.Same(UserStatus.Disabled, loadedCommon.Users["amy"].Status);
        Assert.Equal(7, loadedCommon.System.WorkstationCount);
        Assert.Same(ImageFormat.Png, loadedCommon.System.ImageFormat);
        Assert.Equal(LogEventLevel.Warning, loadedCommon.Logger.LogLevels["Torbelio.Baselib"]);
        // Tiff uses the four-letter extension "tiff".
        Assert.Equal("tiff", ImageFormat.Tiff.Ext);

        var ai = new AiSettings(_paths) { BaseFrame = new ModelSettings { BatchSize = 5 } };
        ai.ModelParameters["CircleCutFront"] = new ModelParameter { ModelType = AiModelType.CircleCutFront, Version = "3" };
        ai.Save();
        var loadedAi = new AiSettings(_paths);
        loadedAi.Load();
        Assert.Same(AiModelType.CircleCutFront, loadedAi.ModelParameters["CircleCutFront"].ModelType);
        Assert.Equal(5, loadedAi.BaseFrame.BatchSize);

        var optics = new OpticsSettings(_paths);
        optics.Camera.PixelType = PixelType.Mono16;
        optics.Optics.CameraSns[2] = "SN2";
        optics.Save();
        var loadedOptics = new OpticsSettings(_paths);
        loadedOptics.Load();
        Assert.Same(PixelType.Mono16, loadedOptics.Camera.PixelType);
        Assert.Equal("SN2", loadedOptics.Optics.CameraSns[2]);

        var motion = new MotionSettings(_paths) { CardId = 3 };
        motion.AxisPoints.Add(new AxisPoint { Info = new AxisInfo { Code = "X" } });
        motion.Save();
        var loadedMotion = new MotionSettings(_paths);
        loadedMotion.Load();
        Assert.Equal(3, loadedMotion.CardId);
        Assert.Equal("X", Assert.Single(loadedMotion.AxisPoints).Info.Code);

        var save = new SaveSettings(_paths) { BytesBudget = 42 };
        save.Ok.Overflow = OverflowPolicy.EvictOthers;
        save.Save();
        var loadedSave = new SaveSettings(_paths);
        loadedSave.Load();
        Assert.Equal(42, loadedSave.BytesBudget);
        Assert.Same(OverflowPolicy.EvictOthers, loadedSave.Ok.Overflow);
    }

    [Fact]
    public void Clones_leave_the_original_untouched()
    {
        var common = new CommonSettings(_paths);
        common.Users["amy"] = new User { Username = "amy", PasswordHash = "h" };
        var copy = common.Clone();
        copy.App.Name = "copy";
        copy.Tray.Rows = 3;
        copy.System.WorkstationCount = 1;
        copy.Logger.LogLevels["A"] = LogEventLevel.Error;
        copy.Users["amy"].PasswordHash = "changed";
        // The original keeps its defaults (name "", 12 rows, 4 workstations, no per-logger levels)
        // and its user's hash. That shows the copy duplicates nested objects and dictionary values
        // as well as the top level.
        Assert.Equal(("", 12, 4, 0, "h"), (common.App.Name, common.Tray.Rows, common.System.WorkstationCount,
            common.Logger.LogLevels.Count, common.Users["amy"].PasswordHash));

        var axis = new AxisPointSettings { Homing = new() { HomeIoName = ["IN1"] } };
        var axisCopy = axis.Clone();
        axisCopy.Limit.LimitPositive = 99;
        axisCopy.Velocity.MaxVelocity = 99;
        axisCopy.Homing.HomeIoName[0] = "IN2";
        // The defaults 400 and 1000 and the first homing input stay unchanged, so the limit,
        // velocity and homing list were copied, not shared.
        Assert.Equal((400.0, 1000.0, "IN1"), (axis.Limit.LimitPositive, axis.Velocity.MaxVelocity, axis.Homing.HomeIoName[0]));

        var point = new AxisPoint { Homing = new() { HomeIoName = ["IN1"] } };
        var pointCopy = point.Clone();
        pointCopy.Limit.LimitPositive = 99;
        pointCopy.Velocity.MaxVelocity = 99;
        pointCopy.Homing.HomeIoName[0] = "IN2";
        Assert.Equal((400.0, 1000.0, "IN1"), (point.Limit.LimitPositive, point.Velocity.MaxVelocity, point.Homing.HomeIoName[0]));
    }

    [Fact]
    public void Reset_password_stores_the_hash_and_saves()
    {
        var settings = new CommonSettings(_paths);
        settings.Users["bob"] = new User { Username = "bob", PasswordHash = "old" };
        // "BOB" finds the user stored as "bob", so the user lookup here ignores case.
        settings.ResetPassword("BOB", "new");
        Assert.Equal("new", settings.Users["bob"].PasswordHash);

        var loaded = new CommonSettings(_paths);
        loaded.Load();
        // The reload sees the new hash, so ResetPassword saves by itself without a separate Save
        // call.
        Assert.Equal("new", loaded.Users["bob"].PasswordHash);
    }

    [Fact]
    public void Settings_look_ups()
    {
        var ai = new AiSettings(_paths);
        ai.ModelParameters["CircleCutBack"] = new ModelParameter { Version = "7", Confidence = 0.6 };
        Assert.Equal(0.6, ai.GetModelParameter(AiModelType.CircleCutBack).Confidence);
        // A model type with no entry falls back to a parameter whose confidence is 0.25.
        Assert.Equal(0.25, ai.GetModelParameter(AiModelType.CircleCutFront).Confidence);
        // The path is built from the type code, "V", the version and ".onnx", which gives
        // CircleCutBackV7.onnx.
        Assert.Equal(_paths.GetModelPath("CircleCutBackV7.onnx"), ai.GetModelPath(AiModelType.CircleCutBack));
        Assert.Throws<KeyNotFoundException>(() => ai.GetModelPath(AiModelType.CircleCutFront));

        var logger = new LoggerSettings { LogLevel = LogEventLevel.Error };
        logger.LogLevels["A"] = LogEventLevel.Verbose;
        Assert.Equal(LogEventLevel.Verbose, logger.GetLogLevel("A"));
        // A logger with no entry of its own falls back to the global LogLevel.
        Assert.Equal(LogEventLevel.Error, logger.GetLogLevel("B"));

        var motion = new MotionSettings();
        motion.AxisPoints.Add(new AxisPoint { Info = new AxisInfo { Code = "Y" } });
        Assert.Same(motion.AxisPoints[0], motion.AxisPoint("Y"));
        // Looking up "y" does not find "Y", so axis codes match case-sensitively.
        Assert.Throws<InvalidOperationException>(() => motion.AxisPoint("y"));

        var save = new SaveSettings();
        save.Full.JpegQuality = 80;
        Assert.Same(save.Full, save[SaveCategory.Full]);
        var buffer = save.ToBufferConfig();
        Assert.Equal(80, buffer[SaveCategory.Full].JpegQuality);
        // The buffer configuration carries each category's settings and the byte budget over from
        // SaveSettings.
        Assert.Equal(save.BytesBudget, buffer.BytesBudget);

        var pool = new Torbelio.Baselib.Config.Ai.SessionPool { CircleCut = 6, Default = 9 };
        // CircleCutFront is expected to get Default (9), not the CircleCut value (6).
        Assert.Equal(9, pool.GetPoolSize(AiModelType.CircleCutFront));
    }

    [Fact]
    public void Validation_accepts_good_settings_and_catches_bad_ones()
    {
        var ai = new AiSettings { BaseFrame = new ModelSettings() };
        ai.Validate();
        ai.BaseFrame.Std = [1, 0, 1];
        // A standard deviation containing 0 fails validation.
        Assert.Throws<ArgumentException>(ai.Validate);

        var parameter = new ModelParameter { SessionPoolSize = 50 };
        parameter.Validate();
        // An oversized pool of 50 is clamped down to 36 instead of throwing.
        Assert.Equal(36, parameter.SessionPoolSize);
        Assert.Throws<ArgumentOutOfRangeException>(new ModelParameter { IoU = 1.5 }.Validate);
        Assert.Throws<ArgumentException>(new ModelParameter { ModelInputSize = 2048 }.Validate);

        Assert.Throws<ArgumentOutOfRangeException>(new ModelSettings { BatchSize = 0 }.Validate);

        var camera = new CameraParameterSettings { Model = "M", GainMax = 10, HeartbeatTimeout = 500, MaxOpenTime = 0 };
        camera.Validate();
        // Out-of-range values are replaced instead of rejected: heartbeat 500 becomes 2000, and a
        // MaxOpenTime of 0 becomes 3.
        Assert.Equal(2000, camera.HeartbeatTimeout);
        Assert.Equal(3, camera.MaxOpenTime);
        new CameraParameterSettings { Model = "M" }.Validate();
        // A nominal gain of 10 fails when GainMax is left at its default.
        Assert.Throws<InvalidOperationException>(new CameraParameterSettings { Model = "M", GainNominal = 10 }.Validate);
        Assert.Throws<InvalidOperationException>(new CameraParameterSettings { Model = "M", ExposureTimeOffset = 300 }.Validate);
        new CameraSettings { Model = "M" }.Validate();

        var velocity = new AxisVelocity { MaxVelocity = 100, AutoRunVelocity = 300, Acceleration = 0 };
        velocity.Validate();
        // The auto-run velocity of 300 is cut down to MaxVelocity 100, and an acceleration of 0
        // becomes 500.
        Assert.Equal(100, velocity.AutoRunVelocity);
        Assert.Equal(500, velocity.Acceleration);
    }

    [Fact]
    public void Default_recipes_and_device_descriptions()
    {
        var optics = new OpticsSettings();
        optics.Optics.CameraSns[1] = "SN1";
        optics.Optics.CameraSns[2] = "";
        optics.Camera.ExposureTimeNominal = 9000;
        optics.Lens.ObjectDistanceNominal = 100;
        optics.Light.Upper = new LightConfig { IsDimmable = true, MaxIntensity = 80, MinIntensity = 20 };

        var cameras = optics.GetDefaultCameraRecipes();
        // A camera with an empty serial number still gets a default recipe, so both keys 1 and 2
        // are present.
        Assert.Equal([1, 2], cameras.Keys.Order());
        Assert.Equal(9000, cameras[2].ExposureTime);
        Assert.Equal(100, cameras[1].ObjectDistance);
        var lights = optics.GetDefaultLightRecipes();
        // With the upper light dimmable between 20 and 80, the default intensity is 50.
        Assert.Equal(50, lights[1].UpperLightIntensity);
        Assert.Equal(50, lights[1].LowerLightIntensity);
        Assert.Equal(70, new LightConfig { MaxIntensity = 70 }.GetDefaultIntensity);
        Assert.Equal("SN1", optics.GetCameraMetaData(1).CameraSn);

        var lens = new LensParameterSettings { ObjectDistanceNominal = 100, DepthOfField = 2, FocalLength = 25 };
        // The minimum and maximum are the nominal distance minus and plus DepthOfField: 100 − 2
        // and 100 + 2.
        Assert.Equal(98, lens.ObjectDistanceMin);
        Assert.Equal(102, lens.ObjectDistanceMax);
        Assert.Contains("25mm f/8.0-8.0", lens.ToString());
        Assert.Contains("16mm f/8.0-8.0", new LensSettings { FocalLength = 16 }.ToString());
    }

    [Fact]
    public void Members_are_found_by_their_own_codes()
    {
        // OfCode returns the same static instance, so Same holds, not just Equal.
        Assert.Same(NozzleType.Piezo, BaseEnum.OfCode<NozzleType>("Piezo"));
        Assert.Same(NozzleType.Fine, BaseEnum.OfCode<NozzleType>("Fine"));
        Assert.Same(BaseStateTrigger.StopAxis, BaseEnum.OfCode<BaseStateTrigger>("StopAxis"));
        Assert.Same(BaseStateTrigger.Error, BaseEnum.OfCode<BaseStateTrigger>("Error"));
        Assert.Same(Torbelio.Baselib.Enums.Motion.HomingMode.MoveToZero, BaseEnum.OfCode<Torbelio.Baselib.Enums.Motion.HomingMode>("MoveToZero"));
        Assert.Same(Torbelio.Baselib.Enums.Motion.HomingMode.OriginSensor, BaseEnum.OfCode<Torbelio.Baselib.Enums.Motion.HomingMode>("OriginSensor"));
    }
}
