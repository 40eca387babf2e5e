using Torbelio.Baselib.Enums.Motion;
using Torbelio.Baselib.Model.Motion;
using Torbelio.Baselib.Module;
using System.Linq;

namespace Torbelio.Baselib.Config.Motion
{
    /// <summary>
    /// 控制点、安全极限
    /// </summary>
    public class MotionSettings : ConfigBase
    {
        /// <summary>
        /// 轴的点位信息
        /// </summary>
        public List<AxisPoint> AxisPoints { get; set; } = new List<AxisPoint>();

        /// <summary>
        /// 默认构造
        /// </summary>
        public MotionSettings() { }

        /// <summary>
        /// 实例化当前配置
        /// </summary>
        /// <param name="pathManager"></param>
        public MotionSettings(PathManager pathManager) : base(pathManager)
        {
        }

        /// <summary>
        /// 文件名
        /// </summary>
        protected override string FileName => "motionsettings.json";

        /// <summary>
        /// 板卡ID
        /// </summary>
        public int CardId { get; set; }

        /// <summary>
        /// 轴数
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int AxisCount => AxisPoints.Count;

        /// <summary>
        /// 获取指定轴
        /// </summary>
        /// <param name="axisCode"></param>
        /// <returns></returns>
        public AxisPoint AxisPoint(string axisCode)
        {
            // First throws InvalidOperationException when no axis matches the code, and the match
            // is case-sensitive. If codes repeat, the earliest entry in the list wins.
            return AxisPoints.First(a => a.Info.Code == axisCode);
        }

        /// <summary>
        /// 克隆当前配置实例
        /// </summary>
        /// <returns></returns>
        public MotionSettings Clone()
        {
            // MemberwiseClone copies CardId and the base-class state; the list is rebuilt
            // afterwards so the clone gets its own axis objects.
            var clone = (MotionSettings)MemberwiseClone();
            clone.AxisPoints = AxisPoints.Select(axis => axis.Clone()).ToList();
            return clone;
        }
    }
}
