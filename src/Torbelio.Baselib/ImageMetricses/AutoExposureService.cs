namespace Torbelio.Baselib.ImageMetricses;

/// <summary>
/// 图像指标后台自动调节服务
/// </summary>
public class AutoExposureService
{
}
