/*
 * Base class for settings objects stored as JSON files; each subclass names its file through
 * FileName and PathManager turns that name into a full path. Save serializes a shallow copy of the
 * object after the OnBeforeSave hook has had a chance to replace its collections, so the live
 * object is never changed by saving. Load deserializes a fresh instance of the runtime subclass
 * and copies its public writable properties onto this instance, so references held elsewhere stay
 * valid. Only the PathManager constructor gives Load the path source it needs.
 */
using Newtonsoft.Json;
using Torbelio.Baselib.Enums.Core;
using Torbelio.Baselib.Module;
using Torbelio.Baselib.Utils.Files;

namespace Torbelio.Baselib.Config
{
    public abstract class ConfigBase
    {
        /// <summary>
        /// JsonIgnore keeps the path helper out of the saved file, and Load's property copy skips
        /// it because it is a field.
        /// </summary>
        [JsonIgnore]
        protected readonly PathManager? PathManager;

        [JsonIgnore]
        protected abstract string FileName { get; }

        protected ConfigBase()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and rejects null at once, so a wrongly built
        /// config fails here rather than later in Load.
        /// </summary>
        protected ConfigBase(PathManager pathManager) : this() =>
            PathManager = pathManager ?? throw new ArgumentNullException(nameof(pathManager));


        public void Save()
        {
            // 1. 浅拷贝一份自己
            var snapshot = ShallowClone();

            // 2. 留给子类把集合再拷一遍
            OnBeforeSave(snapshot);

            // 3. 只序列化快照，原对象不受影响
            JsonFileHelper.Save(snapshot, PathManager.GetConfigPath(FileName));
        }

        // ===== 子类可重写 =====
        /// <summary>
        /// 保存前钩子：把集合类属性替换成深拷贝
        /// </summary>
        protected virtual void OnBeforeSave(ConfigBase target)
        {
            
        }

        /// <summary>
        /// 返回一份浅拷贝，可重写返回更具体类型
        /// </summary>
        protected virtual ConfigBase ShallowClone() => (ConfigBase)MemberwiseClone();

         public void Load()
        {
            if (PathManager == null)
                throw new InvalidOperationException("PathManager 必须先赋值才能加载配置");

            var path = PathManager.GetConfigPath(FileName);
            if (!File.Exists(path))
                throw new FileNotFoundException("配置文件不存在: " + path);

            var json = File.ReadAllText(path);

            // 反序列化出的对象类型一定是当前子类
            var loaded = (ConfigBase)JsonConvert.DeserializeObject(json, GetType(), JsonConfigManager.Settings)!;

            // 把内容“灌”到当前实例，引用不变
            foreach (var prop in GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                // Get-only properties such as FileName have no setter, so they are skipped here.
                if (!prop.CanWrite) continue; // 只读属性跳过

                // Values are copied by reference. A writable property missing from the file takes
                // whatever value the deserializer's new instance holds. Fields and non-public
                // properties keep their current values.
                var val = prop.GetValue(loaded);
                prop.SetValue(this, val);
            }
        }
    }
}
