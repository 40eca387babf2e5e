/*
 * Builds random values from one static Random shared by every method: strings from a fixed letter
 * set, inclusive integers, doubles, and dates, times or date-times between two bounds.
 */
using System;
using System.Linq;

namespace Torbelio.Baselib.Utils;

public class RandomUtils
{
    private static readonly Random Rand = new();
    private const string MV_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
    private const string MV_LETTERS_AND_DIGITS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

    public static string RandomString(int length,bool includeDigits=false) {
        var chars = includeDigits ? MV_LETTERS_AND_DIGITS : MV_LETTERS;

        // Each of the length characters is picked on its own, uniformly from the chosen set;
        // length 0 gives an empty string and a negative length makes Enumerable.Range throw.
        return new string(Enumerable.Range(0, length)
            .Select(_ => chars[Rand.Next(chars.Length)])
            .ToArray());
    }

    /// <summary>
    /// max is inclusive: RandomInt(1, 6) calls Next(1, 7) and returns 1 to 6; with max equal to
    /// int.MaxValue, max + 1 wraps to int.MinValue and Next throws.
    /// </summary>
    public static int RandomInt(int min, int max) => Rand.Next(min, max + 1);

    /// <summary>
    /// The result lies in [min, max), because NextDouble is below 1.
    /// </summary>
    public static double RandomDouble(double min, double max) => (Rand.NextDouble() * (max - min)) + min;

    public static DateTime RandomDate(DateTime from, DateTime to) {
        if (to < from) {
            throw new ArgumentException("to must be greater or equal to from");
        }

        // Only whole days count and the time of day is dropped: from day 1 at 10:00 to day 3 at
        // 09:00 is 1 whole day, so the result is midnight of day 1 or day 2.
        int daysBetween = (to - from).Days;
        return from.AddDays(Rand.Next(daysBetween + 1)).Date; // +1 to include 'to' date
    }

    public static TimeSpan RandomTime(TimeSpan from, TimeSpan to) {
        if (to < from) {
            throw new ArgumentException("to must be greater or equal to from");
        }

        long ticks = to.Ticks - from.Ticks;
        // Because NextDouble is below 1, to itself is never returned, and equal bounds return
        // from.
        long randomTicks = (long)(Rand.NextDouble() * ticks);
        return new TimeSpan(from.Ticks + randomTicks);
    }

    public static DateTime RandomDateTime(DateTime from, DateTime to) {
        if (to < from) {
            throw new ArgumentException("to must be greater or equal to from");
        }

        long ticksBetween = (to - from).Ticks;
        long randomTicks = (long)(Rand.NextDouble() * ticksBetween);
        return from.AddTicks(randomTicks);
    }
}
