using System;

namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// A quantity that converts to and is written in a unit of <typeparamref name="TUnit"/>.
    /// </summary>
    public interface IFormattableQuantity<TUnit>
    {
        double To(TUnit unit);

        string ToString(TUnit unit, string format, IFormatProvider formatProvider, QuantityUnitSymbols symbols);
    }
}
