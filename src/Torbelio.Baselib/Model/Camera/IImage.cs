/*
 * Exposes an image's pixels both as a pointer and as bytes, along with its width, height, pixel
 * type and size, cloning and disposal.
 */
using Torbelio.Baselib.Enums.Optics;
namespace Torbelio.Baselib.Model.Camera;

public interface IImage : ICloneable, IDisposable
{
    IntPtr PixelDataPtr { get; } //图像像素数据的地址

    byte[] PixelData { get; } //给模型读图用

    uint Width { get; } //图像宽度

    uint Height { get; } //图像高度

    PixelType PixelType { get; } //图像色彩

    ulong ImageSize { get; } //图像总大小


}
