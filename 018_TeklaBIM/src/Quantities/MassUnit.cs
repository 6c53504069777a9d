namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Units of a <see cref="Mass"/>.
    /// </summary>
    public enum MassUnit
    {
        Kilogram,
        Tonne,
        Pound,
        ShortTon
    }
}
