/*
 * Marks whether a light source sits above or below as BaseEnum instances, and builds display names
 * for individual sources.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.Optics;

public class LightSourcePosition(string code, string desc) : BaseEnum(code, desc)
{        
    /// <summary>
    /// XX光源名称
    /// </summary>
    public string LightSourceName(int lightSourceId)
    {
        // The id is appended directly to the description, so Upper with id 2 gives 上光源2.
        return $"{Desc}{lightSourceId}";
    }

    #region 静态实例
    public static readonly LightSourcePosition Upper = new("Upper", "上光源");
    public static readonly LightSourcePosition Lower = new("Lower", "下光源");
    #endregion
}
