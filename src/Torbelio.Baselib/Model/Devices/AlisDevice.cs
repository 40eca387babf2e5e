/*
 * Device model adding detection accuracy and hourly throughput to the shared device fields.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Torbelio.Baselib.Model.Devices;

public class AlisDevice : DeviceBase
{
    /// <summary>
    /// 检测精度百分比，测试最小粒子为x平均角为Y度的无卷曲粒子，正确识别率；
    /// </summary>
    public double DetectionAccuracy { get; set; } = 50;

    /// <summary>
    /// 每小时产能：单位：count/h
    /// </summary>
    public int Uph { get; set; } = 50000;

    public override AlisDevice Clone()
    {
        var clone = new AlisDevice
        {
            DetectionAccuracy = this.DetectionAccuracy,
            Uph = this.Uph
        };
        // The shared DeviceBase fields are filled in here, so the initializer above sets only the
        // two fields this class adds.
        CopyBaseProperties(clone);
        return clone;
    }
}
