using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 光学系统参数配置
    /// </summary>
    public class OpticsParameterSettings
    {
        /// <summary>
        /// 载台厚度（单位：mm），用于聚焦时补偿物距
        /// </summary>
        public double TrayDepth { get; set; } = 1;

        /// <summary>
        /// 载台镜面厚度（单位：mm）
        /// </summary>
        public double TrayThickness { get; set; } = 8;

        /// <summary>
        /// ROI 切除比例（centerCut），
        /// 用于切除图像边缘像素以减少边缘噪声影响
        /// </summary>
        public double Roi { get; set; } = 5;

        /// <summary>
        /// 相机序列号字典
        /// Key = 相机 ID（Int32）
        /// Value = 相机序列号 SN（string）
        /// </summary>
        public Dictionary<int, string> CameraSns { get; set; } = new();

        /// <summary>
        /// 相机数量（动态计算）
        /// </summary>
        [JsonIgnore]
        public int CameraCount =>
            CameraSns.Values.Count(sn => !string.IsNullOrWhiteSpace(sn));

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns></returns>
        public OpticsParameterSettings Clone() => new OpticsParameterSettings
        {
            CameraSns = CameraSns.ToDictionary(kv => kv.Key, kv => kv.Value),
            TrayDepth = TrayDepth,
            TrayThickness = TrayThickness,
            Roi = Roi,
        };
    }
}
