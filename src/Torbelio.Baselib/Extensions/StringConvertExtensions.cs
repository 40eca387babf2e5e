/*
 * Parses strings into integers and floating-point numbers and returns a caller-chosen default
 * instead of throwing. The integer parsers share one regex that chooses between hexadecimal and
 * invariant-culture decimal. The float parsers accept decimal only, exponents included.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace Torbelio.Baselib.Extensions;

public static partial class StringConvertExtensions
{
    private static readonly Regex HexRegex = HexNumberRegex();

    /// <summary>
    /// Blank input gives the default. "1F" and "0x1F" both give 31 and "10" gives 10. "1e5" matches
    /// the hex pattern because 'e' is a hex digit, so it gives 0x1E5 = 485.
    /// </summary>
    public static uint ToUInt(this string input, uint defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            var isHex = HexRegex.IsMatch(input);

            // NumberStyles.Integer allows a sign and surrounding whitespace, so " 42 " fails the
            // anchored regex but still parses here as 42. A negative value fails TryParse for uint
            // and gives the default.
            if (!isHex)
                return uint.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
                    ? result
                    : defaultValue;
            if (input.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) input = input[2..];
            // Convert.ToUInt32 throws on a value wider than 32 bits, such as "1FFFFFFFF", and the
            // catch turns that into the default.
            return Convert.ToUInt32(input, 16);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static int ToInt(this string input, int defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            var isHex = HexRegex.IsMatch(input);

            if (!isHex)
                return int.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
                    ? result
                    : defaultValue;
            if (input.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) input = input[2..];
            // With base 16, Convert.ToInt32 reads the digits as two's complement, so "FFFFFFFF"
            // gives -1 rather than failing. A leading minus sign fails the regex and then decimal
            // parsing, so "-1F" gives the default.
            return Convert.ToInt32(input, 16);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static ulong ToULong(this string input, ulong defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            var isHex = HexRegex.IsMatch(input);

            if (!isHex)
                return ulong.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
                    ? result
                    : defaultValue;
            if (input.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) input = input[2..];
            return Convert.ToUInt64(input, 16);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static long ToLong(this string input, long defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            var isHex = HexRegex.IsMatch(input);

            if (!isHex)
                return long.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
                    ? result
                    : defaultValue;
            if (input.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) input = input[2..];
            // Uses the same two's-complement reading as ToInt, so sixteen F digits give -1.
            return Convert.ToInt64(input, 16);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static float ToFloat(this string input, float defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            // NumberStyles.Float with the invariant culture reads "1e5" as 100000 and "1.5" as
            // 1.5. It rejects "1,5" and any "0x" form, which then give the default.
            return float.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out var result)
                ? result
                : defaultValue;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static double ToDouble(this string input, double defaultValue = 0)
    {
        if (string.IsNullOrWhiteSpace(input))
            return defaultValue;

        try
        {
            return double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out var result)
                ? result
                : defaultValue;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Hex means a lower-case "0x" prefix or at least one hex letter; plain digits are decimal, and
    /// "0X1F" fails the check and falls back to decimal parsing.
    /// </summary>
    [GeneratedRegex("^(0x[0-9a-fA-F]+|[0-9a-fA-F]*[a-fA-F][0-9a-fA-F]*)$", RegexOptions.Compiled)]
    private static partial Regex HexNumberRegex();
}
