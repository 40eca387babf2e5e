/*
 * Abstracts a frame capture that yields raw pixels and dimensions.
 */
using System.Threading.Tasks;

namespace Torbelio.Baselib.ImageMetricses;

/// <summary>
/// 图像源接口 返回图像像素和尺寸
/// </summary>
public interface IImageSource
{
    Task<(byte[] pixels, int width, int height)?>
        CaptureAsync();
}
