namespace Torbelio.Baselib.Enums.Optics;

/// <summary>
///     Camera IO lines. For example: Line0 means the camera's "trg in"
/// </summary>
public enum IoLines
{
    /// <summary>
    /// Line0 is the trigger input, as noted in the summary above.
    /// </summary>
    Line0,
    Line1,
    Line2,
    Line3
}
