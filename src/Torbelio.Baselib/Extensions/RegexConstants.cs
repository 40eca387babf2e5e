/*
 * Source-generated regex that matches a hex string with an optional lowercase 0x prefix.
 */
using System.Text.RegularExpressions;

namespace Torbelio.Baselib.Extensions;

public partial class RegexConstants
{
    [GeneratedRegex(@"^(0x)?[0-9a-fA-F]+$", RegexOptions.Compiled)]
    public static partial Regex MvHex16X2();
}
