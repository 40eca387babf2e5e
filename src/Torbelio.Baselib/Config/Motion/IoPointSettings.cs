using Torbelio.Baselib.Enums.Io;

namespace Torbelio.Baselib.Config.Motion
{
    /// <summary>
    /// IO点位配置
    /// </summary>
    public class IoPointSettings
    {
        /// <summary>
        /// 端口号
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// IO类型
        /// </summary>
        public IoType Type { get; set; } = IoType.DigitalInput;

        /// <summary>
        /// 数字输入状态
        /// </summary>
        public bool InputState { get; set; }

        /// <summary>
        /// 数字输出状态
        /// </summary>
        public bool OutputState { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; } = string.Empty;
    }
}
