namespace Torbelio.Baselib.Model.Motion;

/// <summary>
/// 运动轴，由调用方的运动控制驱动实现
/// </summary>
public interface IAxis
{
}
