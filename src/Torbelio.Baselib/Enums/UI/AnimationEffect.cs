/*
 * UI animation effects numbered 0 to 5; None is 0, the enum's default.
 */
namespace Torbelio.Baselib.Enums.UI;

/// <summary>
///     动画效果类型
/// </summary>
public enum AnimationEffect
{
    None = 0,
    Breathing = 1,
    Flicker = 2,
    Warn = 3,
    Rainbow = 4,
    Dazzling = 5
}
