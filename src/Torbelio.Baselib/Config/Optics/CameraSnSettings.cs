/*
 * Carries only the integer-keyed map of camera serial numbers; CameraCount counts the non-blank
 * serials, and Clone copies the map into a new dictionary so later edits to either copy stay
 * apart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Torbelio.Baselib.Config.Optics;

public class CameraSnSettings
{
    /// <summary>
    /// 相机SN号列表（根据需求配置）
    /// </summary>
    public Dictionary<int, string> CameraSns { get; set; } = new();

    [JsonIgnore]
    public int CameraCount =>
        CameraSns.Values.Count(sn => !string.IsNullOrWhiteSpace(sn));

    public CameraSnSettings Clone()
    {
        return new CameraSnSettings
        {
            CameraSns = CameraSns.ToDictionary(kv => kv.Key, kv => kv.Value)
        };
    }
}
