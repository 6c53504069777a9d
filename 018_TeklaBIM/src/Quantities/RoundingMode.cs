namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// How a quantity's Round moves to a multiple of the precision.
    /// </summary>
    public enum RoundingMode
    {
        Nearest,
        Up,
        Down
    }
}
