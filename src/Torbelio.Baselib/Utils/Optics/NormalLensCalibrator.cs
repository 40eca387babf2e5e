namespace Torbelio.Baselib.Utils.Optics;

/// <summary>
/// 使用小孔成像原理计算普通工业镜头的单倍视觉标定（相位尺寸/分辨率）
/// </summary>
public class NormalLensCalibrator
{
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="focalLength">镜头焦距 (单位：mm，必须为正)</param>
    /// <param name="sensorWidth">相机传感器宽度 (单位：mm，必须为正)</param>
    /// <param name="sensorHeight">相机传感器高度 (单位：mm，必须为正)</param>
    /// <param name="resolutionWidth">相机水平分辨率 (单位：px)</param>
    /// <param name="resolutionHeight">相机垂直分辨率 (单位：px)</param>
    public NormalLensCalibrator(double focalLength,
        double sensorWidth,
        double sensorHeight,
        int resolutionWidth,
        int resolutionHeight)
    {
        if (focalLength <= 0) throw new ArgumentException("焦距必须为正（单位：mm）", nameof(focalLength));
        if (sensorWidth <= 0) throw new ArgumentException("传感器宽度必须为正（单位：mm）", nameof(sensorWidth));
        if (sensorHeight <= 0) throw new ArgumentException("传感器高度必须为正（单位：mm）", nameof(sensorHeight));
        if (resolutionWidth <= 0) throw new ArgumentException("分辨率宽必须为正（单位：px）", nameof(resolutionWidth));
        if (resolutionHeight <= 0) throw new ArgumentException("分辨率高必须为正（单位：px）", nameof(resolutionHeight));


        // 检查传感器宽高比与分辨率宽高比是否匹配（允许微小浮点误差）
        if (Math.Abs(sensorWidth / sensorHeight - ((double)resolutionWidth / resolutionHeight)) > 0.01)
        {
            throw new ArgumentException("传感器宽高比与分辨率宽高比不匹配");
        }


        this.FocalLength = focalLength;
        this.SensorWidth = sensorWidth;
        this.SensorHeight = sensorHeight;
        this.ResolutionWidth = resolutionWidth;
        this.ResolutionHeight = resolutionHeight;
    }


    /// <summary>
    /// 镜头焦距 (f, 单位：mm)
    /// </summary>
    public double FocalLength { get; }

    /// <summary>
    /// 传感器宽度 (单位：mm)
    /// </summary>
    public double SensorWidth { get; }

    /// <summary>
    /// 传感器高度 (单位：mm)
    /// </summary>
    public double SensorHeight { get; }

    /// <summary>
    /// 分辨率宽度 (单位：px)
    /// </summary>
    public int ResolutionWidth { get; }

    /// <summary>
    /// 分辨率高度 (单位：px)
    /// </summary>
    public int ResolutionHeight { get; }


    /// <summary>
    /// 根据高斯成像公式计算像距 (镜头到传感器的距离 v)
    /// 公式：1/f = 1/u + 1/v  =>  v = (f * u) / (u - f)
    /// 参考：小孔成像公式  
    /// </summary>
    /// <param name="focalLength">焦距 f (单位：mm，必须为正)</param>
    /// <param name="objectDistance">物距 u (单位：mm，必须 > f)</param>
    /// <returns>像距 v (单位：mm)</returns>
    /// <exception cref="ArgumentException">当 f <= 0 或 u <= f 时抛出</exception>
    public static double CalculateImageDistance(double focalLength, double objectDistance)
    {
        if (focalLength <= 0)
            throw new ArgumentException("焦距必须为正（单位：mm）", nameof(focalLength));
        if (objectDistance <= focalLength)
            throw new ArgumentException($"物距必须大于焦距 (objectDistance > {focalLength} mm)。", nameof(objectDistance));


        // Worked example: f = 25 mm and u = 500 mm give v = 12500 / 475, about 26.32 mm.
        return (focalLength * objectDistance) / (objectDistance - focalLength);
    }

    /// <summary>
    /// 在给定物距下计算每像素实际尺寸（相位像素大小）
    /// 返回 (水平实际尺寸, 垂直实际尺寸) 单位：mm
    /// </summary>
    /// <param name="objectDistance">被测物体到镜头前表面的距离 u (单位：mm，必须 > FocalLength)</param>
    /// <returns>水平和垂直方向的实际尺寸</returns>
    /// <exception cref="ArgumentException">当 objectDistance <= FocalLength</exception>
    public (double x, double y) GetPixelSize(double objectDistance)
    {
        // Checked here as well as inside CalculateImageDistance so the message names this
        // instance's focal length.
        if (objectDistance <= this.FocalLength)
            throw new ArgumentException($"物距必须大于焦距 (objectDistance > {this.FocalLength} mm)。",
                nameof(objectDistance));


        // 计算像距 v
        var imageDistance = CalculateImageDistance(this.FocalLength, objectDistance);


        // 计算放大倍率 m = v / u
        var magnification = imageDistance / objectDistance;


        // 计算物方视野宽度（物体平面上实际可见范围）
        var objectFieldWidth = this.SensorWidth / magnification;
        // With magnification v / u, dividing sensor size by it gives the field on the object
        // plane; f = 25, u = 500 gives m = 0.0526, so a 7.2 mm sensor sees about 136.8 mm.
        var objectFieldHeight = this.SensorHeight / magnification;


        // 每像素实际尺寸（相位像素大小）
        var pixelWidth = objectFieldWidth / this.ResolutionWidth;
        // Continuing the example at 1920 px wide, each pixel covers about 0.071 mm.
        var pixelHeight = objectFieldHeight / this.ResolutionHeight;


        return (pixelWidth, pixelHeight);
    }

    /// <summary>
    /// Converts a horizontal pixel length to millimetres at the given object distance; the same
    /// range rule as GetPixelSize applies.
    /// </summary>
    public double GetPhysicalLengthX(double pixelLength, double objectDistance)
    {
        var (pixelWidth, _) = this.GetPixelSize(objectDistance);

        return pixelLength * pixelWidth;
    }

    /// <summary>
    /// Vertical counterpart of GetPhysicalLengthX, using the vertical pixel size.
    /// </summary>
    public double GetPhysicalLengthY(double pixelLength, double objectDistance)
    {
        var (_, pixelHeight) = this.GetPixelSize(objectDistance);

        return pixelLength * pixelHeight;
    }
}
