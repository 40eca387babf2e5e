/*
 * Describes a lens's fixed specs and its working object-distance window, derived as the nominal
 * distance plus or minus the depth of field: the defaults 130 and 2.5 give 127.5 to 132.5. Clone
 * is a shallow MemberwiseClone, which still yields an independent copy here because every property
 * is a number, bool, enum or immutable string.
 */
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Config.Optics;

public class LensSettings
{
    public LensBrand Brand { get; set; } = LensBrand.Zlkc;

    public string Model { get; set; } = string.Empty;

    public LensMountType MountType { get; set; } = LensMountType.CMount;

    public FocusType FocusType { get; set; } = FocusType.Fixed;

    public double MaxAperture { get; set; } = 8;

    public double MinAperture { get; set; } = 8;

    public double MinFocusDistance { get; set; } = 130;

    public double DepthOfField { get; set; } = 2.5;

    public double ObjectDistanceNominal { get; set; } = 130;

    public double ObjectDistanceStep { get; set; } = 1;

    public double ObjectDistanceMax => ObjectDistanceNominal + DepthOfField;

    public double ObjectDistanceMin => ObjectDistanceNominal - DepthOfField;

    public double FocalLength { get; set; }

    public double Magnification { get; set; } = 0.6;

    public bool HasLockMechanism { get; set; } = true;

    public LensType LensType { get; set; } = LensType.ObjectTelecentric;

    public double MaxSensorSizeInch { get; set; } = 1.1;

    public string FormFactor { get; set; } = string.Empty;

    public double Weight { get; set; } = 380;

    public LensSettings Clone()
        => (LensSettings)MemberwiseClone();

    /// <summary>
    /// Shows the magnification as, for example, 0.6x when it is positive and the word Entocentric
    /// otherwise; FocalLength has no initializer, so it reads 0mm until set.
    /// </summary>
    public override string ToString()
        => $"{Brand} {Model} | {FocalLength}mm f/{MaxAperture:F1}-{MinAperture:F1} | {(Magnification > 0 ? $"{Magnification}x" : "Entocentric")} {LensType}";
}
