namespace Torbelio.Baselib.Model.Camera;

/// <summary>
/// 相机的更新管理，由调用方的相机驱动实现
/// </summary>
public interface IUpdateManage
{
}
