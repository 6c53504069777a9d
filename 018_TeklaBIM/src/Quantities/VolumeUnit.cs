namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Units of a <see cref="Volume"/>.
    /// </summary>
    public enum VolumeUnit
    {
        CubicMillimeter,
        CubicCentimeter,
        CubicMeter,
        CubicInch,
        CubicFoot,
        CubicYard,
        Liter,
        Gallon
    }
}
