/*
 * Describes a light source and derives a starting LightRecipe for one light channel; Clone copies
 * each property and gives LightSns its own list, leaving a null list null.
 */
using System.Collections.Generic;
using Torbelio.Baselib.Enums.Optics;
using Torbelio.Baselib.Model.RecipeInfo;

namespace Torbelio.Baselib.Config.Optics;

public class LightSettings
{
    public LightSourceType SourceType { get; set; }

    public LightBrand Brand { get; set; }

    public List<string> LightSns { get; set; }

    public double Wavelength { get; set; }

    public string FormFactor { get; set; }

    public double Power { get; set; }

    public double MaxIntensity { get; set; }

    public double MinIntensity { get; set; }

    public bool IsDimmable { get; set; }

    /// <summary>
    /// A dimmable light starts at the midpoint of its range, so min 0 and max 100 give 50. A fixed
    /// light uses MaxIntensity, falling back to 50 when that is 0 or negative. The name comes from
    /// the position's LightSourceName for the given id.
    /// </summary>
    public LightRecipe GetDefaultRecipe(int lightId, LightSourcePosition position)
    {
        var lightIntensity = IsDimmable
            ? (MaxIntensity + MinIntensity) / 2.0
            : (MaxIntensity > 0 ? MaxIntensity : 50);
        return new LightRecipe
        {
            LightId = lightId,
            LightName = position.LightSourceName(lightId), // 光源中文名称的实际光源ID
            LightIntensity = lightIntensity
        };
    }

    public LightSettings Clone()
    {
        return new LightSettings
        {
            SourceType = SourceType,
            LightSns = LightSns?.ToList(),
            Wavelength = Wavelength,
            FormFactor = FormFactor,
            Power = Power,
            MaxIntensity = MaxIntensity,
            MinIntensity = MinIntensity,
            IsDimmable = IsDimmable,
            Brand = Brand
        };
    }
}
