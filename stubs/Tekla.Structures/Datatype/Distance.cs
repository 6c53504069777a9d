// Stand-in for the host API (see stubs/README.md): a length in millimetres, as dialog attributes
// and grid cells hold it (text in the invariant culture).
using System.Globalization;

namespace Tekla.Structures.Datatype
{
    public struct Distance
    {
        public double Value;

        public Distance(double value) { Value = value; }

        public double Millimeters { get => Value; set => Value = value; }

        public static bool TryParse(string text, out Distance result)
        {
            bool ok = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v);
            result = new Distance(v);
            return ok;
        }

        /// <summary>A number in millimetres (invariant culture); a text that is none throws FormatException.</summary>
        public static Distance Parse(string text) => new Distance(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);

        /// <summary>The unit of a text.</summary>
        public enum UnitType { Millimeter, Centimeter, Meter, Foot, Inch, MILLIMETER = Millimeter, INCH = Inch }

        /// <summary>The unit the user works in: millimetres unless a program sets another.</summary>
        public static UnitType CurrentUnitType { get; set; } = UnitType.Millimeter;

        /// <summary>Whether inches are written with fractions (set by a program; texts here are plain numbers).</summary>
        public static bool UseFractionalFormat { get; set; }

        static double Millimetres(UnitType unit) =>
            unit == UnitType.Centimeter ? 10 : unit == UnitType.Meter ? 1000 : unit == UnitType.Foot ? 304.8 : unit == UnitType.Inch ? 25.4 : 1;

        public static Distance Parse(string text, System.IFormatProvider provider, UnitType unit)
            => new Distance(double.Parse(text, NumberStyles.Float, provider) * Millimetres(unit));

        /// <summary>A bare number in the unit (format ignored).</summary>
        public string ToString(string format, System.IFormatProvider provider, UnitType unit)
            => (Value / Millimetres(unit)).ToString(provider);
    }
}
