/*
 * Reads and writes objects as JSON files with Newtonsoft.Json, using the shared
 * JsonConfigManager.Settings in both directions so saved files load back with the same options.
 */
using Newtonsoft.Json;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Utils.Files
{

    public static class JsonFileHelper
    {
        // 从文件加载并反序列化
        public static T Load<T>(string path)
        {
            // A missing file is not an error: a default instance is built instead, which needs T
            // to have a public parameterless constructor.
            if (!File.Exists(path))
            {
                return Activator.CreateInstance<T>();
            }

            string json = File.ReadAllText(path);
            return JsonConvert.DeserializeObject<T>(json, JsonConfigManager.Settings)!;
        }

        // 将对象序列化为字符串并保存到文件
        public static void Save<T>(T obj, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("保存路径不能为空", nameof(path));
            }
            
            // 确保目录存在
            string directory = Path.GetDirectoryName(path);//获取指定路径字符串得目录信息
            // GetDirectoryName gives an empty string for a bare file name such as "a.json", so
            // nothing is created and the file is written to the current directory.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))//目录不为空且不存在时再来创建文件夹
            {
                Directory.CreateDirectory(directory);
            }
            
            string json = JsonConvert.SerializeObject(obj, JsonConfigManager.Settings);
            File.WriteAllText(path, json);//将指定的字符串保存到指定路径得文件
        }
    }
}
