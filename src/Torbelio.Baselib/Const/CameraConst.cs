/*
 * Defines the constant camera ID 1, named for the primary camera.
 */
namespace Torbelio.Baselib.Const;

public class CameraConst
{
    public const int PrimaryCameraId = 1;
}
