/*
 * Declares two uint-backed enums for shutter mode and trigger polarity. Their members are numbered
 * explicitly from 0 to 3, so each converts directly to that integer.
 */
namespace Torbelio.Baselib.Enums.Hik;

public enum MV_CAM_SHUTTER_MODE : uint
{
    MV_SHUTTER_MODE_AUTO   = 0,    // 自动
    MV_SHUTTER_MODE_MANUAL = 1,    // 手动
    MV_SHUTTER_MODE_SLOW   = 2,    // 慢速
    MV_SHUTTER_MODE_FAST   = 3     // 闪光
}

public enum MV_CAM_TRIGGER_POLARITY_TYPE : uint
{
    MV_TRIGGER_POLARITY_RISING  = 0, // 上升沿
    MV_TRIGGER_POLARITY_FALLING = 1, // 下降沿
    MV_TRIGGER_POLARITY_HIGH    = 2, // 高电平
    MV_TRIGGER_POLARITY_LOW     = 3, // 低电平
}
