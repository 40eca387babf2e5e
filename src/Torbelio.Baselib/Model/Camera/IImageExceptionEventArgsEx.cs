/*
 * Event data exposing the type of a stream exception.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Model.Camera;

public interface IImageExceptionEventArgsEx
{
    public StreamExceptType StreamExcept { get; }
}
