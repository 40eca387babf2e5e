using SixLabors.ImageSharp;

namespace Torbelio.Baselib.Extensions.Images
{
    /// <summary>
    /// 矩形区域（<see cref="Rectangle" />）的自定义扩展方法集合，提供常用的几何计算功能
    /// </summary>
    public static class RectangleExtensions
    {
        /// <summary>
        /// 获取矩形的平均边长（宽度与高度的平均值），结果四舍五入。
        /// <para>常用场景：快速估算矩形的尺寸、阈值过滤、对象检测中的尺寸评估等</para>
        /// </summary>
        /// <param name="rectangle">要计算的矩形区域</param>
        /// <returns>
        /// 矩形的平均边长（(Width + Height) / 2，四舍五入）
        /// </returns>
        public static int GetAverageSideLength(this Rectangle rectangle)
            => (int)Math.Round((rectangle.Width + rectangle.Height) / 2.0);

        /// <summary>
        /// 计算矩形的对角线长度（欧几里得距离），结果向上取整。
        /// <para>常用场景：特征匹配中的 ROI 搜索范围、最大偏移限制、补偿距离估算等</para>
        /// </summary>
        /// <param name="rectangle">要计算的矩形区域</param>
        /// <returns>
        /// 矩形的对角线长度（向上取整），计算公式：Ceiling(sqrt(width² + height²))
        /// </returns>
        public static int GetDiagonal(this Rectangle rectangle)
        {
            // The products below are int, so very large sides can overflow before Sqrt.
            var width = rectangle.Width;
            var height = rectangle.Height;
            // 使用勾股定理计算对角线长度
            var diagonal = Math.Sqrt(width * width + height * height);

            // 向上取整确保完全覆盖矩形区域
            return (int)Math.Ceiling(diagonal);
        }

        /// <summary>
        /// 获取矩形的面积（宽度 × 高度）
        /// </summary>
        /// <param name="rectangle">要计算的矩形区域</param>
        /// <returns>矩形的面积（平方像素）</returns>
        public static int Area(this Rectangle rectangle)
            => rectangle.Width * rectangle.Height;

        /// <summary>
        /// 将中心点格式的矩形框转换为左上角 + 右下角坐标格式（XYXY 格式）。
        /// <para>常用场景：YOLO 推理后的检测框后处理（中心点 cx, cy, w, h → 绝对坐标）</para>
        /// </summary>
        /// <param name="rect">中心点格式矩形框（Cx, Cy, W, H）</param>
        /// <returns>(MinX, MinY, MaxX, MaxY) - 左上角和右下角坐标</returns>
        public static (float MinX, float MinY, float MaxX, float MaxY) CenterToTopLeft(
            this (float Cx, float Cy, float W, float H) rect)
        {
            // Example: centre (50, 40) with size 20 x 10 gives (40, 35, 60, 45).
            float minX = rect.Cx - rect.W / 2f;
            float minY = rect.Cy - rect.H / 2f;
            float maxX = rect.Cx + rect.W / 2f;
            float maxY = rect.Cy + rect.H / 2f;

            return (minX, minY, maxX, maxY);
        }

        /// <summary>
        /// 将自定义 RectangleF(浮点数矩形) 转换为整数 Rectangle
        /// </summary>
        /// <param name="rectF">输入的浮点数矩形</param>
        /// <returns>整数版本 Rectangle（四舍五入坐标和尺寸）</returns>
        public static Rectangle ToRectangle(this RectangleF rectF)
        {
            // Each field is rounded on its own, so the right edge may differ by one pixel from
            // rounding X + Width.
            int x = (int)Math.Round(rectF.X);
            int y = (int)Math.Round(rectF.Y);
            int width = (int)Math.Round(rectF.Width);
            int height = (int)Math.Round(rectF.Height);

            return new Rectangle(x, y, width, height);
        }
    }
}
