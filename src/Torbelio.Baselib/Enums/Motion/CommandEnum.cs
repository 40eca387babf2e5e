/*
 * Motion command kinds, each with an explicit integer value 0 to 3.
 */
namespace Torbelio.Baselib.Enums.Motion;

public enum CommandEnum
{
    Absolute = 0,
    Relative = 1,
    Home = 2,
    Target = 3
}
