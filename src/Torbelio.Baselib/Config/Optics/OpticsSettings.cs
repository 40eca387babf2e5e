/*
 * Groups the optics, camera, lens and light parameters into one settings object stored under the
 * file name opticssettings.json through ConfigBase. The default recipe builders walk the camera
 * IDs in Optics.CameraSns and ask the camera or light sub-settings for one recipe per ID. Clone
 * replaces each sub-object with its own copy, so the clone can be edited independently of the
 * original. GetCameraMetaData combines brand and model text with the serial number looked up for a
 * given camera ID.
 */
using Torbelio.Baselib.Model.Optics;
using Torbelio.Baselib.Model.RecipeInfo;
using Torbelio.Baselib.Module;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics
{
    /// <summary>
    /// 光学系统设置
    /// </summary>
    public class OpticsSettings : ConfigBase
    {
        /// <summary>
        /// 光学系统核心配置 
        /// </summary>
        public OpticsParameterSettings Optics { get; set; } = new OpticsParameterSettings();

        /// <summary>
        /// 相机参数
        /// </summary>
        public CameraParameterSettings Camera { get; set; } = new CameraParameterSettings();

        /// <summary>
        /// 镜头参数
        /// </summary>
        public LensParameterSettings Lens { get; set; } = new LensParameterSettings();

        /// <summary>
        /// 光源参数
        /// </summary>
        public LightParameterSettings Light { get; set; } = new LightParameterSettings();


        /// <summary>
        /// 文件名
        /// </summary>
        protected override string FileName => "opticssettings.json";

        /// <summary>
        /// 默认构造
        /// </summary>
        public OpticsSettings() { }

        /// <summary>
        /// 实例化当前配置
        /// </summary>
        /// <param name="pathManager"></param>
        public OpticsSettings(PathManager pathManager) : base(pathManager)
        {
        }

        /// <summary>
        /// 获取默认相机配方
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, CameraRecipe> GetDefaultCameraRecipes()
        {
            var recipes = new Dictionary<int, CameraRecipe>();
            // Every key is used, including IDs whose serial number is blank, so the result can
            // hold more entries than Optics.CameraCount reports.
            foreach (var kv in Optics.CameraSns)
            {
                var cameraId = kv.Key;
                var recipe = Camera.GetDefaultRecipe(cameraId);
                // The object distance comes from the lens settings rather than the camera
                // settings, so each camera starts at the same nominal distance.
                recipe.ObjectDistance = Lens.ObjectDistanceNominal;
                recipes.Add(cameraId, recipe);
            }
            return recipes;
        }

        /// <summary>
        /// 获取默认光源配方
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, LightRecipe> GetDefaultLightRecipes()
        {
            var recipes = new Dictionary<int, LightRecipe>();
            foreach (var kv in Optics.CameraSns)
            {
                var cameraId = kv.Key;
                var recipe = Light.GetDefaultRecipe(cameraId);
                recipes.Add(cameraId, recipe);
            }
            return recipes;
        }

        /// <summary>
        /// 克隆当前配置实例
        /// </summary>
        /// <returns></returns>
        public OpticsSettings Clone()
        {
            // MemberwiseClone copies every field shallowly, including base-class state; the four
            // sub-objects are then swapped for copies so the clone does not share them with the
            // original.
            var clone = (OpticsSettings)MemberwiseClone();
            clone.Camera = Camera.Clone();
            clone.Light = Light.Clone();
            clone.Lens = Lens.Clone();
            clone.Optics = Optics.Clone();
            return clone;
        }


        /// <summary>
        /// 获取指定相机ID的元数据信息
        /// </summary>
        public CameraMetaData GetCameraMetaData(int cameraId)
        {
            // The indexer throws KeyNotFoundException when cameraId is not a key in CameraSns, and
            // CaptureDate is taken from local time at the moment of the call.
            return new CameraMetaData
            {
                CameraBrand = Camera.Brand.Desc,
                CameraModel = Camera.Model,
                LensBrand = Lens.Brand.Desc,
                LensModel = Lens.Model,
                CaptureDate = DateTime.Now,
                CameraSn = Optics.CameraSns[cameraId],
            };
        }
    }

}
