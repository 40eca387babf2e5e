/*
 * Converts between pixel and millimetre lengths for a lens with fixed magnification, where the
 * result does not depend on object distance. The constructor validates its inputs and computes a
 * single millimetres-per-pixel value from the sensor size, magnification and resolution. Every
 * conversion scales by that value, and instances never change after construction.
 */
namespace Torbelio.Baselib.Utils.Optics;

/// <summary>
/// 工业远心镜头标定器（单倍率终极版）
/// 核心原理：物空间平行光束，像素物理尺寸全局恒定，与物距/安装距离无关
/// 结论：eyeResolution = 传感器物理尺寸 / 固定放大率 / 分辨率
/// 兼容：物方远心、像方远心、双远心（标定绝对通用）
/// </summary>
public sealed class TelecentricLensCalibrator
{
    /// <summary>
    /// These stored inputs feed only GetFieldOfView and ToString, while conversions use
    /// UnitPixelSize.
    /// </summary>
    private readonly double _magnification; // 固定放大率 m
    private readonly int _resolutionHeight; // 垂直分辨率
    private readonly int _resolutionWidth; // 水平分辨率
    private readonly double _sensorHeight; // 传感器高度(mm)
    private readonly double _sensorWidth; // 传感器宽度(mm)

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="magnification">固定放大率 (必须为正)</param>
    /// <param name="sensorWidth">传感器宽度 (单位：mm，必须为正)</param>
    /// <param name="sensorHeight">传感器高度 (单位：mm，必须为正)</param>
    /// <param name="resolutionWidth">水平分辨率 (单位：px)</param>
    /// <param name="resolutionHeight">垂直分辨率 (单位：px)</param>
    public TelecentricLensCalibrator(double magnification,
        double sensorWidth,
        double sensorHeight,
        int resolutionWidth,
        int resolutionHeight)
    {
        // Validating before storing keeps every later division nonzero.
        if (magnification <= 0) throw new ArgumentException("放大率必须为正", nameof(magnification));
        if (sensorWidth <= 0) throw new ArgumentException("传感器宽度必须为正（单位：mm）", nameof(sensorWidth));
        if (sensorHeight <= 0) throw new ArgumentException("传感器高度必须为正（单位：mm）", nameof(sensorHeight));
        if (resolutionWidth <= 0) throw new ArgumentException("分辨率宽必须为正（单位：px）", nameof(resolutionWidth));
        if (resolutionHeight <= 0) throw new ArgumentException("分辨率高必须为正（单位：px）", nameof(resolutionHeight));

        _magnification = magnification;
        _sensorWidth = sensorWidth;
        _sensorHeight = sensorHeight;
        _resolutionWidth = resolutionWidth;
        _resolutionHeight = resolutionHeight;

        // 物方视野宽高(mm)
        var fieldWidth = _sensorWidth / _magnification;
        // The horizontal and vertical pitches are averaged. Magnification 1 with a 7.2×5.4 mm
        // sensor at 1440×1000 gives 0.005 and 0.0054, so UnitPixelSize is 0.0052. X and Y then
        // share that one value.
        var fieldHeight = _sensorHeight / _magnification;

        // 水平与垂直像素尺寸取均值
        UnitPixelSize = (fieldWidth / _resolutionWidth + fieldHeight / _resolutionHeight) / 2;
    }

    /// <summary>
    /// 相机物理像素大小 CameraPixelSize (mm/px)
    /// 公式：(传感器尺寸/放大率) / 分辨率，取水平与垂直方向的均值
    /// </summary>
    public double UnitPixelSize { get; }

    /// <summary>
    /// 像素长度 → 物理长度(mm)
    /// </summary>
    public double ToPhysicalSize(double pixelSize)
    {
        // No rounding is applied, so fractional pixel lengths are kept.
        return pixelSize * UnitPixelSize;
    }

    /// <summary>
    /// 物理长度(mm) → 像素长度
    /// </summary>
    public int ToPixelSize(double physicalSizeMm)
    {
        // The int cast truncates toward zero. At 0.0052 mm/px, 1.0 mm gives 192.3, which becomes
        // 192, and a round trip through floating point can come back one pixel short.
        return (int)(physicalSizeMm / UnitPixelSize);
    }

    /// <summary>
    /// 矩形框：物理宽高 → 像素宽高
    /// </summary>
    public (int Width, int Height) ToPixelSize(double physicalWidthMm, double physicalHeightMm)
    {
        // Each side is truncated separately with the same pixel size.
        return (ToPixelSize(physicalWidthMm), ToPixelSize(physicalHeightMm));
    }

    /// <summary>
    /// 矩形框：像素宽高 → 物理宽高
    /// </summary>
    public (double W, double H) ToPhysicalSize(double pixelWidth, double pixelHeight)
    {
        // Both sides use the averaged pixel size, even when the sensor pitch differs between X and
        // Y.
        return (ToPhysicalSize(pixelWidth), ToPhysicalSize(pixelHeight));
    }

    /// <summary>
    /// 获取视野范围(FOV)
    /// </summary>
    public (double fovW, double fovH) GetFieldOfView()
    {
        // This is computed fresh from the stored fields and matches the FOV shown by ToString.
        return (_sensorWidth / _magnification, _sensorHeight / _magnification);
    }

    /// <summary>
    /// 打印完整标定信息
    /// </summary>
    public override string ToString()
    {
        // Pixel size is printed to six decimals, because typical values are thousandths of a
        // millimetre.
        return $"TelecentricLens | Mag={_magnification:F3}x | " +
               $"Sensor={_sensorWidth:F2}×{_sensorHeight:F2}mm | " +
               $"Res={_resolutionWidth}×{_resolutionHeight} | " +
               $"PixelSize={UnitPixelSize:F6}mm/px | " +
               $"FOV={_sensorWidth / _magnification:F2}×{_sensorHeight / _magnification:F2}mm";
    }
}
