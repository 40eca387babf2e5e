/*
 * Plain record of one change: when it happened, who made it, what it was, and the version strings
 * before and after.
 */
namespace Torbelio.Baselib.Model.Common;

public class ModifyLog
{
    public ModifyLog()
    {
    }

    public DateTime ModifyTime { get; set; }

    public string Operator { get; set; }

    public string Description { get; set; }

    public string VersionBefore { get; set; }

    public string VersionAfter { get; set; }
}
