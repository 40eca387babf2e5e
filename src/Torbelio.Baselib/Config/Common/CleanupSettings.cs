/*
 * Holds cleanup options: an on/off switch, a minimum free-space figure, a run interval, and Full,
 * Ok and Ng retention numbers nested in RetentionSettings.
 */
namespace Torbelio.Baselib.Config.Common;

public class CleanupSettings
{
    public bool Enabled { get; set; } = true;
    public int MinFreeGb { get; set; } = 20;
    public int IntervalMin { get; set; } = 360;
    public RetentionSettings Retention { get; set; } = new();
}

public class RetentionSettings
{
    public int Full { get; set; } = 24;
    public int Ok { get; set; } = 720;
    public int Ng { get; set; } = 1440;
}
