namespace Torbelio.Baselib.Extensions;

public static class IpAddressExtensions
{
    public static string ToIpString(this uint ip) =>
        string.Join(".", (ip & 0xFF), (ip >> 8 & 0xFF), (ip >> 16 & 0xFF), (ip >> 24 & 0xFF));

    public static uint ToIpUint(this string ip)
    {
        // Blank text, or a count of dot-separated parts other than four, gives 0.
        if (string.IsNullOrWhiteSpace(ip)) return 0;
        var parts = ip.Split('.');
        if (parts.Length != 4) return 0;
        // A part that is not a number from 0 to 255 makes byte.Parse throw.
        return (uint)(byte.Parse(parts[0]) | byte.Parse(parts[1]) << 8 |
                      byte.Parse(parts[2]) << 16 | byte.Parse(parts[3]) << 24);
    }
}
