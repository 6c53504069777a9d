namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Units of an <see cref="Area"/>.
    /// </summary>
    public enum AreaUnit
    {
        SquareMillimeter,
        SquareCentimeter,
        SquareMeter,
        SquareInch,
        SquareFoot,
        SquareYard
    }
}
