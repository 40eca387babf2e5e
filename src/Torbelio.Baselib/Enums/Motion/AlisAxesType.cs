/*
 * Defines a fixed set of motion axes as static instances of a BaseEnum subclass, each pairing a
 * code string with a human-readable description. Callers can refer to an axis directly by field
 * or, for the camera axes, resolve one from a numeric camera id.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Motion;

public class AlisAxesType : BaseEnum
{
    public static readonly AlisAxesType InspectionTranslateX = new("InspectionTranslateX",  "检测平移X轴");
    public static readonly AlisAxesType InspectionTranslateY = new("InspectionTranslateY",  "检测平移Y轴");
    /// <summary>
    /// The four camera codes follow the pattern "Camera" plus a number, which GetCameraAxis depends
    /// on; renaming one breaks that lookup.
    /// </summary>
    public static readonly AlisAxesType Camera1              = new("Camera1",               "相机1轴");
    public static readonly AlisAxesType Camera2              = new("Camera2",               "相机2轴");
    public static readonly AlisAxesType Camera3              = new("Camera3",               "相机3轴");
    public static readonly AlisAxesType Camera4              = new("Camera4",               "相机4轴");
    public static readonly AlisAxesType Conveyor             = new("Conveyor",              "搬运轴");
    public static readonly AlisAxesType InkjetTranslateRightY = new("InkjetTranslateRightY", "标记平移右Y轴");
    public static readonly AlisAxesType InkjetTranslateLeftY  = new("InkjetTranslateLeftY",  "标记平移左Y轴");
    public static readonly AlisAxesType InkjetTranslateLeftX  = new("InkjetTranslateLeftX",  "标记平移左X轴");
    public static readonly AlisAxesType InkjetTranslateRightX = new("InkjetTranslateRightX", "标记平移右X轴");
    public static readonly AlisAxesType LoadingTranslate      = new("LoadingTranslate",      "上料平移轴");
    public static readonly AlisAxesType LoadingLift           = new("LoadingLift",           "上料升降轴");
    public static readonly AlisAxesType Backlight             = new("Backlight",             "下光源轴");
    public static readonly AlisAxesType UnloadingLiftRight    = new("UnloadingLiftRight",    "下料升降右轴");
    public static readonly AlisAxesType UnloadingLiftLeft     = new("UnloadingLiftLeft",     "下料升降左轴");
    public static readonly AlisAxesType UnloadingTranslate    = new("UnloadingTranslate",    "下料平移轴");
    public static readonly AlisAxesType InkjetLiftRight       = new("InkjetLiftRight",       "标记升降右轴");
    public static readonly AlisAxesType InkjetLiftLeft        = new("InkjetLiftLeft",        "标记升降左轴");
    
    public AlisAxesType(string code, string desc) : base(code, desc) {}
    /// <summary>
    /// Builds the code by concatenation, so id 3 gives "Camera3", the code of Camera3. When OfCode
    /// returns null, Camera1 is returned instead, so this method never returns null.
    /// </summary>
    public static AlisAxesType GetCameraAxis(int cameraId) => OfCode<AlisAxesType>("Camera" + cameraId) ?? Camera1;
}
