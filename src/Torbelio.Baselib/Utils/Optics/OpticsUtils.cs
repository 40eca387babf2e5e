/*
 * Converts an image length in pixels to a physical length with the pinhole model. The sensor's
 * pixel pitch turns pixels into millimetres on the sensor, and that is scaled by object distance
 * over focal length. Any non-positive argument throws.
 */
namespace Torbelio.Baselib.Utils.Optics;

/// <summary>
/// For example, 100 px on a 6.4 mm, 640 px sensor gives 0.01 mm/px, so 1 mm on the sensor. At 500
/// mm with a 25 mm lens that becomes 20 mm.
/// </summary>
public class OpticsUtils
{
    /// <summary>
    /// 使用小孔成像原理计算物体的实际物理尺寸
    /// </summary>
    /// <param name="pixelLength">图像中的像素长度</param>
    /// <param name="focalLength">镜头焦距（单位：mm）</param>
    /// <param name="sensorWidth">相机传感器宽度（单位：mm）</param>
    /// <param name="imageWidth">图像水平分辨率（单位：像素）</param>
    /// <param name="objectDistance">物体到光心的距离（单位：mm）</param>
    /// <returns>物体的实际物理尺寸（单位：mm）</returns>
    /// <exception cref="ArgumentException">当任意参数为非正值时抛出</exception>
    public static double CalculateActualLength(double pixelLength,
        double focalLength,
        double sensorWidth,
        int imageWidth,
        double objectDistance)
    {
        // 参数校验
        if (pixelLength <= 0 || focalLength <= 0 ||
            sensorWidth <= 0 || imageWidth <= 0 ||
            objectDistance <= 0) throw new ArgumentException("所有参数必须为正值");


        // 计算感光元件上每个像素的物理大小（单位：mm/像素）
        var pixelSize = sensorWidth / imageWidth;


        // 计算物体在感光元件上的实际尺寸（单位：mm）
        var imageLength = pixelLength * pixelSize;


        // 使用小孔成像公式计算实际物理长度
        return imageLength * objectDistance / focalLength;
    }
}
