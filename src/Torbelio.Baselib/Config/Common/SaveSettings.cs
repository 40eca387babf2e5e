/*
 * Save settings held by a ConfigBase and bound to savesettings.json, with public setters for
 * editing. ToBufferConfig turns them into an init-only SaveBufferConfig, converting each category
 * through ToCategory. The indexer picks category settings by SaveCategory code, as
 * SaveBufferConfig's does.
 */
using Torbelio.Baselib.Enums.Common;
using Torbelio.Baselib.Module;

namespace Torbelio.Baselib.Config.Common;

public class SaveSettings : ConfigBase
{
    public bool Enabled { get; set; } = true;
    /// <summary>
    /// 1073741824 is 2^30 bytes. ToBufferConfig copies this value over SaveBufferConfig's own 2 GB
    /// default, so this default is the one a built config carries.
    /// </summary>
    public long BytesBudget { get; set; } = 1073741824; // 1 GB
    public int TakeWaitMs { get; set; } = 500;
    public int StatsLogIntervalSec { get; set; } = 60;
    public SaveCategorySettings Ng { get; set; } = new()
    {
        Weight = 1.0,
        Overflow = OverflowPolicy.EvictOthers,
        JpegQuality = 100
    };
    public SaveCategorySettings Ok { get; set; } = new()
    {
        Weight = 0.2,
        Overflow = OverflowPolicy.Drop,
        JpegQuality = 100
    };
    public SaveCategorySettings Full { get; set; } = new()
    {
        Weight = 0.005,
        Overflow = OverflowPolicy.Drop,
        JpegQuality = 100
    };
    public CleanupSettings Cleanup { get; set; } = new CleanupSettings();

    public SaveSettings() { }
    public SaveSettings(PathManager pathManager) : base(pathManager) { }

    protected override string FileName => "savesettings.json";
    public SaveCategorySettings this[SaveCategory c] => c.Code switch
    {
        "Ng" => Ng,
        "Ok" => Ok,
        "Full" => Full,
        _ => throw new NotSupportedException($"不支持保存类别: {c.Code}")
    };

    /// <summary>
    /// Each category becomes a new SaveCategoryConfig, so later edits to these settings leave an
    /// already built buffer config unchanged. Cleanup is not copied because SaveBufferConfig has no
    /// cleanup member.
    /// </summary>
    public SaveBufferConfig ToBufferConfig() => new SaveBufferConfig
    {
        Enabled = Enabled,
        BytesBudget = BytesBudget,
        TakeWaitMs = TakeWaitMs,
        StatsLogIntervalSec = StatsLogIntervalSec,
        Ng = ToCategory(Ng),
        Ok = ToCategory(Ok),
        Full = ToCategory(Full)
    };

    private static SaveCategoryConfig ToCategory(SaveCategorySettings s) =>
        new SaveCategoryConfig
        {
            Weight = s.Weight,
            Overflow = s.Overflow,
            JpegQuality = s.JpegQuality
        };
}
