/*
 * UI control sizes ordered XSmall to XLarge, with values 0 to 4.
 */
namespace Torbelio.Baselib.Enums.UI;

public enum ControlSize
{
    XSmall = 0,
    Small = 1,
    Medium = 2,
    Large = 3,
    XLarge = 4
}
