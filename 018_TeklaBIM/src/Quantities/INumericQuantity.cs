namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// A quantity held as one double that may be undefined (NaN) or infinite.
    /// </summary>
    public interface INumericQuantity
    {
        bool IsNaN();

        bool IsInfinity();

        bool IsPositiveInfinity();

        bool IsNegativeInfinity();
    }

    /// <summary>
    /// A quantity that rounds to a multiple of another of its kind.
    /// </summary>
    public interface INumericQuantity<T> : INumericQuantity
    {
        T Round(T precision, RoundingMode roundingMode);
    }
}
