namespace CompareObjects.Tools
{
    using System.Globalization;
    using BraceDimensions.Tools;
    using Tekla.BIM.Quantities;

    /// <summary>
    /// Writes lengths in the model's units: feet and inches to 1/16" in an imperial model, else
    /// millimetres as a plain number.
    /// </summary>
    public static class TxLength
    {
        public static string ToCurrentUnits(Length length)
        {
            if (TxModel.IsImperial)
            {
                return length.ToString(LengthUnit.Foot, "1/16", CultureInfo.InvariantCulture);
            }

            return length.ToString(LengthUnit.Millimeter, null, CultureInfo.InvariantCulture, QuantityUnitSymbols.NoSymbols);
        }
    }
}
