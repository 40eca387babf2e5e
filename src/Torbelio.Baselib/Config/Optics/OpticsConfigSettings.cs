/*
 * Holds tray dimensions and camera serial numbers keyed by index. Clone builds a new dictionary,
 * so editing the clone's map leaves the source unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics;

public class OpticsConfigSettings
{
    public double TrayDepth { get; set; } = 1;
    public double TrayHeight { get; set; } = 8;
    public Dictionary<int, string> CameraSns { get; set; } = [];
    public OpticsConfigSettings Clone() => new()
    {
        TrayDepth = TrayDepth,
        TrayHeight = TrayHeight,
        CameraSns = CameraSns.ToDictionary(kv => kv.Key, kv => kv.Value),
    };
    /// <summary>
    /// Only non-blank serials count, so {0:"A", 1:""} gives 1; JsonIgnore keeps this derived value
    /// out of JSON.
    /// </summary>
    [JsonIgnore]
    public int CameraCount => CameraSns.Values.Count(sn => !string.IsNullOrWhiteSpace(sn));
}
