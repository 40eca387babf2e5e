using Torbelio.Baselib.Enums.Optics;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 选择的光源参数配置类
    /// </summary>
    public class LightConfig
    {
        /// <summary>获取或设置  光源类型 </summary>
        public LightSourceType SourceType { get; set; } = LightSourceType.Led;

        /// <summary>获取或设置  波长 </summary>
        public double Wavelength { get; set; }

        /// <summary>获取或设置  外形尺寸 </summary>
        public string FormFactor { get; set; } = string.Empty;

        /// <summary>获取或设置  功率 </summary>
        public double Power { get; set; }

        /// <summary>获取或设置 最大亮度等级（单位：%）</summary>
        public double MaxIntensity { get; set; } = 0;

        /// <summary>获取或设置 最小亮度等级（单位：%）</summary>
        public double MinIntensity { get; set; } = 0;

        /// <summary>获取或设置 是否可调光 </summary>
        public bool IsDimmable { get; set; } = false;

        /// <summary>
        /// 获取默认光照强度（未设置时返回合理默认值）
        /// </summary>
        [JsonIgnore]
        public double GetDefaultIntensity => IsDimmable
            ? (MaxIntensity + MinIntensity) / 2
            : (MaxIntensity > 0 ? MaxIntensity : 50.0);

        /// <summary>获取或设置  品牌 </summary>
        public LightBrand Brand { get; set; } = LightBrand.None;

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns></returns>
        public LightConfig Clone() => new LightConfig
        {
            SourceType = SourceType,
            Wavelength = Wavelength,
            FormFactor = FormFactor,
            Power = Power,
            MaxIntensity = MaxIntensity,
            MinIntensity = MinIntensity,
            IsDimmable = IsDimmable,
            Brand = Brand
        };
    }
}
