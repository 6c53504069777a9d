namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Units of a <see cref="Length"/>.
    /// </summary>
    public enum LengthUnit
    {
        Millimeter,
        Centimeter,
        Meter,
        Inch,
        Foot,
        Yard
    }
}
