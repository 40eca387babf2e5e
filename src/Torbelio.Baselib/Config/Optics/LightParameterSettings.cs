using Torbelio.Baselib.Model.RecipeInfo;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 光源参数
    /// </summary>
    public class LightParameterSettings
    {
        /// <summary>获取或设置 上光源配置（同轴前光） </summary>
        public LightConfig Upper { get; set; } = new LightConfig();

        /// <summary>获取或设置 下光源配置（同轴后光） </summary>
        public LightConfig Lower { get; set; } = new LightConfig();

        /// <summary>
        /// 获取光源默认配方
        /// </summary>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        public LightRecipe GetDefaultRecipe(int cameraId) => new LightRecipe
        {
            CameraId = cameraId,
            UpperLightIntensity = Upper.GetDefaultIntensity,
            LowerLightIntensity = Lower.GetDefaultIntensity
        };

        /// <summary> 克隆当前对象 </summary>
        public LightParameterSettings Clone() => new LightParameterSettings
        {
            Upper = Upper.Clone(),
            Lower = Lower.Clone()
        };
    }
}
