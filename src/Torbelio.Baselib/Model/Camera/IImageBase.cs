using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

/// <summary>
/// Pixel data is exposed both as a raw pointer and as a managed array. The pointer is only
/// meaningful until Dispose.
/// </summary>
public interface IImageBase : ICloneable, IDisposable
{
    /// <summary>
    ///     像素数据存储区的指针
    /// </summary>
    public IntPtr PixelDataPtr { get; }

    /// <summary>
    ///     像素数据
    /// </summary>
    byte[] PixelData { get; }

    /// <summary>
    ///     图像宽度
    /// </summary>
    public uint Width { get; }

    /// <summary>
    ///     图像高度
    /// </summary>
    public uint Height { get; }

    /// <summary>
    /// Pixel format, which determines how the bytes of PixelData are laid out.
    /// </summary>
    public PixelType PixelType { get; }

    /// <summary>
    ///     像素数据区大小
    /// </summary>
    public ulong ImageSize { get; }
}
