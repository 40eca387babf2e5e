using Torbelio.Baselib.Enums.Optics;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 镜头参数设置
    /// </summary>
    public class LensParameterSettings
    {
        /// <summary>获取或设置 镜头品牌 </summary>
        public LensBrand Brand { get; set; } = LensBrand.Zlkc;

        /// <summary>获取或设置 镜头型号 </summary>
        public string Model { get; set; } = string.Empty;

        /// <summary>获取或设置 适配接口类型 </summary>
        public LensMountType MountType { get; set; } = LensMountType.CMount;

        /// <summary>获取或设置 聚焦方式 </summary>
        public FocusType FocusType { get; set; } = FocusType.Fixed;

        /// <summary>获取或设置 最大光圈（找被摄物体清晰时的最佳光圈值）</summary>
        public double MaxAperture { get; set; } = 8.0;

        /// <summary>获取或设置 最小光圈（找被摄物体清晰时的最佳光圈值）</summary>
        public double MinAperture { get; set; } = 8.0;

        /// <summary>获取或设置 最小聚焦距离（mm）</summary>
        public double MinFocusDistance { get; set; } = 130.0;

        /// <summary>获取或设置 物方景深</summary>
        public double DepthOfField { get; set; } = 2.5;

        /// <summary>获取或设置 被测物距离 </summary>
        public double ObjectDistanceNominal { get; set; } = 130;

        /// <summary>获取或设置 被测物距离步长 </summary>
        public double ObjectDistanceStep { get; set; } = 1.0;

        /// <summary>
        /// 被测物在像面上的放大倍率
        /// 正值：倍率测量值 = 图像尺寸/物体实际尺寸*100%
        /// 负值：倍率测量值 = 物体实际尺寸/图像尺寸*100%
        /// </summary>
        public double Magnification { get; set; } = 0.6;

        /// <summary>获取或设置 是否带光圈锁定机构 </summary>
        public bool HasLockMechanism { get; set; } = true;

        /// <summary>获取或设置 镜头类型 </summary>
        public LensType LensType { get; set; } = LensType.ObjectTelecentric;

        /// <summary>获取或设置 镜头支持的最大传感器尺寸（单位：英寸） </summary>
        public double MaxSensorSizeInch { get; set; } = 1.1;

        /// <summary>获取或设置 外形尺寸 </summary>
        public string FormFactor { get; set; } = string.Empty;

        /// <summary>获取或设置 重量（g） </summary>
        public double Weight { get; set; } = 380;

        /// <summary>
        /// 镜头焦距（单位：mm）
        /// </summary>
        public double FocalLength { get; set; }

        /// <summary>
        /// 最大可接受物距 =  最佳物距 + 景深
        /// </summary>
        [JsonIgnore]
        public double ObjectDistanceMax => ObjectDistanceNominal + DepthOfField;

        /// <summary>
        /// 最小可接受物距 =  最佳物距 - 景深
        /// </summary>
        [JsonIgnore]
        public double ObjectDistanceMin => ObjectDistanceNominal - DepthOfField;

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns></returns>
        public LensParameterSettings Clone() => (LensParameterSettings)MemberwiseClone();

        /// <summary>
        ///  返回当前对象的字符串表达
        /// </summary>
        /// <returns></returns>
        public override string ToString() =>
            $"{Brand} {Model} | {FocalLength}mm f/{MaxAperture:F1}-{MinAperture:F1} | {(Magnification > 0 ? Magnification + "x" : "Entocentric")} {LensType}";
    }
}
