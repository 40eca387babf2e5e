using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Logs;
using Torbelio.Baselib.Model.System;
using Torbelio.Baselib.Model.UserInfo;
using Torbelio.Baselib.Module;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class CommonSettings : ConfigBase
    {
        /// <summary>获取或设置 应用</summary>
        public AppInfo App { get; set; } = new AppInfo();

        /// <summary>
        /// 托盘设置
        /// </summary>
        public TraySettings Tray { get; set; } = new TraySettings();

        /// <summary>
        /// 系统设置
        /// </summary>
        public SystemInfo System { get; set; } = new SystemInfo();

        /// <summary>获取或设置 日志配置</summary>
        public Logs.LoggerSettings Logger { get; set; } = new Logs.LoggerSettings();

        /// <summary>获取或设置 用户信息（用户名 -> 用户信息）</summary>
        public Dictionary<string, User> Users { get; set; } = new Dictionary<string, User>();

        /// <summary>
        /// 默认构造
        /// </summary>
        public CommonSettings() { }

        /// <summary>
        /// 实例化当前配置
        /// </summary>
        /// <param name="pathManager"></param>
        public CommonSettings(PathManager pathManager) : base(pathManager)
        {
        }

        /// <summary>
        /// 文件名
        /// </summary>
        protected override string FileName => "commonsettings.json";

        /// <summary>
        /// 重设密码（传入已加密的密码哈希）
        /// </summary>
        /// <param name="username"></param>
        /// <param name="passwordHash"></param>
        public void ResetPassword(string username, string passwordHash)
        {
            // Keys are looked up in lower case, so Users must be stored with lower-case user names
            // for a match. A null username throws here.
            Users.TryGetValue(username.ToLower(), out var user);
            // An unknown user or a null hash is ignored without an error and nothing is saved. An
            // empty hash is still accepted.
            if (user == null || passwordHash == null)
            {
                return;
            }
            // 设置新密码哈希
            user.PasswordHash = passwordHash;
            // Save writes the whole settings file, not only the changed user.
            Save();
        }

        /// <summary>
        /// 克隆当前配置实例
        /// </summary>
        /// <returns></returns>
        public CommonSettings Clone()
        {
            // App, Tray, System, Logger and every User are copied, so editing the clone (a password
            // change included) leaves the original as it was.
            return new CommonSettings(PathManager)
            {
                App = App.Clone(),
                Tray = Tray.Clone(),
                System = System.Clone(),
                Logger = new Logs.LoggerSettings
                {
                    ConsoleLogging = Logger.ConsoleLogging,
                    LogLevel = Logger.LogLevel,
                    LogLevels = new Dictionary<string, Serilog.Events.LogEventLevel>(Logger.LogLevels)
                },
                //Users是Dictionary<string, User>
                Users = Users.ToDictionary(x => x.Key, x => x.Value.Clone())
            };
        }
    }

    /// <summary>
    /// 系统其他信息
    /// </summary>
    public class SystemInfo
    {
        /// <summary>获取或设置 保存图像 </summary>
        public SaveImageType SaveImageType { get; set; } = SaveImageType.None;

        /// <summary>获取或设置 图像存储根路径 </summary>
        public string ImageRoot { get; set; } = string.Empty;

        /// <summary>
        /// 工作站数量，默认4个
        /// </summary>
        public int WorkstationCount { get; set; } = 4;

        /// <summary>
        /// 图像格式，默认TIFF(无压缩)
        /// </summary>
        public Torbelio.Baselib.Enums.Optics.ImageFormat ImageFormat { get; set; } = Torbelio.Baselib.Enums.Optics.ImageFormat.Tiff;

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
        public SystemInfo Clone() => new SystemInfo
        {
            SaveImageType = SaveImageType,
            ImageRoot = ImageRoot,
            WorkstationCount = WorkstationCount,
            ImageFormat = ImageFormat,
            CameraSns = CameraSns.ToDictionary(kv => kv.Key, kv => kv.Value),
        };
    }
}
