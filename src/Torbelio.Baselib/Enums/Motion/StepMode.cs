/*
 * Step mode choices with explicit values 0 to 4; Custom is last.
 */
namespace Torbelio.Baselib.Enums.Motion;

public enum StepMode
{
    _5 = 0,
    _10 = 1,
    _50 = 2,
    _100 = 3,
    Custom = 4
}
