/*
 * Represents a volume as one double in cubic millimeters and converts to and from other metric and
 * imperial units, litres and gallons through the factors below. Arithmetic and comparison
 * operators work directly on that stored value. TryParse reads a number with an optional unit
 * suffix matched against a QuantityUnitSymbols instance, and ToString writes the reverse. Empty
 * text stands for NaN and symbol strings stand for zero and the infinities, so the two round-trip.
 * XML serialization stores the raw cubic millimeter value as element text.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Tekla.BIM.Quantities
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [DebuggerDisplay("{CubicMillimeters} cubic millimeters")]
    public struct Volume : IComparable, IComparable<Volume>, IEquatable<Volume>, IFormattableQuantity<VolumeUnit>, INumericQuantity<Volume>, INumericQuantity, IXmlSerializable
    {
        /// <summary>
        /// Each factor is the number of cubic millimeters in one of the named unit; From multiplies
        /// by it and To divides, e.g. 3 cubic centimeters becomes 3000 and back.
        /// </summary>
        private const double CubicMillimetersInCubicCentimeter = 1e+3;
        private const double CubicMillimetersInCubicMeter = 1e+9;
        private const double CubicMillimetersInCubicInch = 16387.064;
        private const double CubicMillimetersInCubicFoot = 28316846.592;
        private const double CubicMillimetersInCubicYard = 764554857.984;
        private const double CubicMillimetersInLiter = 1e+6;
        private const double CubicMillimetersInGallon = 3.78541178e6;

        /// <summary>
        /// These are built through From, which reads only the constants, so they initialize
        /// correctly even though DefaultSymbols and DecimalFormat are declared further down.
        /// </summary>
        public static readonly Volume CubicMillimeter = From(1, VolumeUnit.CubicMillimeter);
        public static readonly Volume CubicCentimeter = From(1, VolumeUnit.CubicCentimeter);
        public static readonly Volume CubicMeter = From(1, VolumeUnit.CubicMeter);
        public static readonly Volume CubicInch = From(1, VolumeUnit.CubicInch);
        public static readonly Volume CubicFoot = From(1, VolumeUnit.CubicFoot);
        public static readonly Volume CubicYard = From(1, VolumeUnit.CubicYard);
        public static readonly Volume Liter = From(1, VolumeUnit.Liter);
        public static readonly Volume Gallon = From(1, VolumeUnit.Gallon);

        /// <summary>
        /// Left at its default, so it holds 0 cubic millimeters.
        /// </summary>
        public static readonly Volume Zero;

        #region Unit conversion

        /// <summary>
        /// The :this() call zeroes the backing field first, which the language requires before a
        /// struct constructor may call the property setter.
        /// </summary>
        public Volume(double cubicMillimeters)
            :this()
        {
            CubicMillimeters = cubicMillimeters;
        }

        public double CubicMillimeters
        {
            get;
            private set;
        }

        #endregion

        #region Operators

        /// <summary>
        /// These are plain double comparisons, so a NaN volume is unequal to everything including
        /// itself, and every ordering operator returns false for it.
        /// </summary>
        public static bool operator ==(Volume a, Volume b)
        {
            return a.CubicMillimeters == b.CubicMillimeters;
        }

        public static bool operator !=(Volume a, Volume b)
        {
            return a.CubicMillimeters != b.CubicMillimeters;
        }

        public static bool operator <(Volume a, Volume b)
        {
            return a.CubicMillimeters < b.CubicMillimeters;
        }

        public static bool operator <=(Volume a, Volume b)
        {
            return a.CubicMillimeters <= b.CubicMillimeters;
        }

        public static bool operator >(Volume a, Volume b)
        {
            return a.CubicMillimeters > b.CubicMillimeters;
        }

        public static bool operator >=(Volume a, Volume b)
        {
            return a.CubicMillimeters >= b.CubicMillimeters;
        }

        public static Volume operator +(Volume a, Volume b)
        {
            return new Volume(a.CubicMillimeters + b.CubicMillimeters);
        }

        public static Volume operator -(Volume a)
        {
            return new Volume(-a.CubicMillimeters);
        }

        public static Volume operator -(Volume a, Volume b)
        {
            return new Volume(a.CubicMillimeters - b.CubicMillimeters);
        }

        public static Volume operator *(Volume a, double b)
        {
            return new Volume(a.CubicMillimeters * b);
        }

        public static Volume operator *(double a, Volume b)
        {
            return new Volume(a * b.CubicMillimeters);
        }

        public static Volume operator /(Volume a, double b)
        {
            return new Volume(a.CubicMillimeters / b);
        }

        /// <summary>
        /// Dividing two volumes gives a plain ratio, e.g. 1 cubic meter / 1 liter = 1e9 / 1e6 =
        /// 1000.
        /// </summary>
        public static double operator /(Volume a, Volume b)
        {
            return a.CubicMillimeters / b.CubicMillimeters;
        }

        /// <summary>
        /// Takes the remainder of the stored values with the sign of a, e.g. 2500 % 1000 gives 500
        /// cubic millimeters.
        /// </summary>
        public static Volume operator %(Volume a, Volume b)
        {
            return new Volume(a.CubicMillimeters % b.CubicMillimeters);
        }

        #endregion

        #region Factory methods

        public static Volume From(double volume, VolumeUnit volumeUnit)
        {
            switch (volumeUnit)
            {
                // Any unit without its own case, including CubicMillimeter, takes the number as
                // cubic millimeters.
                default: return new Volume(volume);
                case VolumeUnit.CubicCentimeter: return new Volume(volume * CubicMillimetersInCubicCentimeter);
                case VolumeUnit.CubicMeter: return new Volume(volume * CubicMillimetersInCubicMeter);
                case VolumeUnit.CubicInch: return new Volume(volume * CubicMillimetersInCubicInch);
                case VolumeUnit.CubicFoot: return new Volume(volume * CubicMillimetersInCubicFoot);
                case VolumeUnit.CubicYard: return new Volume(volume * CubicMillimetersInCubicYard);
                case VolumeUnit.Liter: return new Volume(volume * CubicMillimetersInLiter);
                case VolumeUnit.Gallon: return new Volume(volume * CubicMillimetersInGallon);
            }
        }

        /// <summary>
        /// Same as TryParse but throws FormatException when it returns false.
        /// </summary>
        public static Volume Parse(string text, VolumeUnit volumeUnit = VolumeUnit.CubicMillimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            Volume result;
            if (TryParse(text, out result, volumeUnit, formatProvider, symbols))
                return result;
            throw new FormatException("Could not parse the specified string.");
        }

        public static bool TryParse(string text, out Volume result, VolumeUnit volumeUnit = VolumeUnit.CubicMillimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null) symbols = DefaultSymbols;
            // The checks run in this order: the Zero symbol counts only when it is not null, the
            // empty string becomes NaN to mirror ToString, and the infinity symbols are tested
            // before any number parsing.
            if (text == symbols.Zero && symbols.Zero != null)
            {
                result = new Volume(0);
                return true;
            }
            if (text == string.Empty)
            {
                result = new Volume(double.NaN);
                return true;
            }
            if (text == symbols.Infinity || text == symbols.PositiveInfinity)
            {
                result = new Volume(double.PositiveInfinity);
                return true;
            }
            if (text == symbols.NegativeInfinity)
            {
                result = new Volume(double.NegativeInfinity);
                return true;
            }
            if (!string.IsNullOrEmpty(text))
            {
                double number = 0;
                // The pattern captures the number in group 1, with optional sign, decimal point or
                // comma, and exponent. Whatever follows after optional whitespace goes in group 3.
                // double.TryParse then parses group 1 with formatProvider, or with the current
                // culture when it is null.
                var matches = DecimalFormat.Match(text);
                if (matches.Success)
                {
                    if (double.TryParse(matches.Groups[1].Value, NumberStyles.Float, formatProvider, out number))
                    {
                        var unitStr = matches.Groups[3].Value;
                        // The first symbol equal to the suffix picks the unit, e.g. "2.5 m3" gives
                        // 2.5e9 cubic millimeters with default symbols.
                        if (unitStr == symbols.CubicMillimeter) { result = From(number, VolumeUnit.CubicMillimeter); return true; }
                        if (unitStr == symbols.CubicCentimeter) { result = From(number, VolumeUnit.CubicCentimeter); return true; }
                        if (unitStr == symbols.CubicMeter) { result = From(number, VolumeUnit.CubicMeter); return true; }
                        if (unitStr == symbols.CubicInch) { result = From(number, VolumeUnit.CubicInch); return true; }
                        if (unitStr == symbols.CubicFoot) { result = From(number, VolumeUnit.CubicFoot); return true; }
                        if (unitStr == symbols.CubicYard) { result = From(number, VolumeUnit.CubicYard); return true; }
                        if (unitStr == symbols.Liter) { result = From(number, VolumeUnit.Liter); return true; }
                        if (unitStr == symbols.Gallon) { result = From(number, VolumeUnit.Gallon); return true; }
                        // A suffix that matches no symbol, or no suffix at all, falls back to
                        // volumeUnit, so "12" with Liter gives 12e6 cubic millimeters. Text after
                        // the number is not rejected.
                        result = From(number, volumeUnit);
                        return true;
                    }
                }
            }
            // On failure the result is a zero volume.
            result = new Volume();
            return false;
        }

        #endregion

        #region Object overrides

        public int CompareTo(object other)
        {
            if (other is Volume)
                return CompareTo((Volume) other);
            // Only boxed Volume values are accepted; anything else, including null, throws
            // ArgumentException.
            throw new ArgumentException("Invalid argument type.");
        }

        /// <summary>
        /// double.CompareTo treats NaN as equal to itself and smaller than every other value,
        /// unlike the operators and Equals.
        /// </summary>
        public int CompareTo(Volume other)
        {
            return CubicMillimeters.CompareTo(other.CubicMillimeters);
        }

        public override bool Equals(object other)
        {
            return other is Volume && Equals((Volume) other);
        }

        public bool Equals(Volume other)
        {
            return CubicMillimeters == other.CubicMillimeters;
        }

        public override int GetHashCode()
        {
            return CubicMillimeters.GetHashCode();
        }

        public bool IsNaN()
        {
            return double.IsNaN(CubicMillimeters);
        }

        public bool IsInfinity()
        {
            return double.IsInfinity(CubicMillimeters);
        }

        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(CubicMillimeters);
        }

        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(CubicMillimeters);
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Divides by precision to count steps, rounds that count, and multiplies back. For
        /// example, 1234 with precision 100 gives 12.34 steps: Nearest returns 1200, Up returns
        /// 1300 and Down returns 1200. A mode without a case leaves the count unrounded.
        /// </summary>
        public Volume Round(Volume precision, RoundingMode roundingMode)
        {
            Volume current = this;
            var num = current / precision;
            switch (roundingMode)
            {
                // Midpoints go away from zero, so 12.5 steps become 13 and -12.5 steps become -13.
                case RoundingMode.Nearest: num = Math.Round(num, MidpointRounding.AwayFromZero); break;
                case RoundingMode.Up: num = Math.Ceiling(num); break;
                case RoundingMode.Down: num = Math.Floor(num); break;
            }
            return num * precision;
        }

        #endregion

        #region String conversion

        public double To(VolumeUnit volumeUnit)
        {
            switch (volumeUnit)
            {
                // Units without their own case return cubic millimeters, matching From.
                default: return CubicMillimeters;
                case VolumeUnit.CubicCentimeter: return CubicMillimeters / CubicMillimetersInCubicCentimeter;
                case VolumeUnit.CubicMeter: return CubicMillimeters / CubicMillimetersInCubicMeter;
                case VolumeUnit.CubicInch: return CubicMillimeters / CubicMillimetersInCubicInch;
                case VolumeUnit.CubicFoot: return CubicMillimeters / CubicMillimetersInCubicFoot;
                case VolumeUnit.CubicYard: return CubicMillimeters / CubicMillimetersInCubicYard;
                case VolumeUnit.Liter: return CubicMillimeters / CubicMillimetersInLiter;
                case VolumeUnit.Gallon: return CubicMillimeters / CubicMillimetersInGallon;
            }
        }

        /// <summary>
        /// Formats in cubic millimeters with the default symbols, e.g. 1500 gives "1500 mm3".
        /// </summary>
        public override string ToString()
        {
            return ToString(VolumeUnit.CubicMillimeter, null, null, null);
        }

        public string ToString(VolumeUnit volumeUnit, string format = null, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null) symbols = DefaultSymbols;
            // Zero is tested before NaN and the infinities, and because 0 == -0, negative zero
            // also prints the Zero symbol. Positive infinity prints Infinity, not
            // PositiveInfinity, and TryParse reads Infinity back the same way.
            if (CubicMillimeters == 0 && symbols.Zero != null) return symbols.Zero;
            if (IsNaN()) return string.Empty;
            if (IsPositiveInfinity()) return symbols.Infinity;
            if (IsNegativeInfinity()) return symbols.NegativeInfinity;
            var text = To(volumeUnit).ToString(format, formatProvider);
            // Passing the shared NoSymbols instance itself yields the bare number; any other
            // instance appends the separator and the unit's symbol.
            if (symbols != QuantityUnitSymbols.NoSymbols)
            {
                switch (volumeUnit)
                {
                    default: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicMillimeter;
                    case VolumeUnit.CubicCentimeter: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicCentimeter;
                    case VolumeUnit.CubicMeter: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicMeter;
                    case VolumeUnit.CubicInch: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicInch;
                    case VolumeUnit.CubicFoot: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicFoot;
                    case VolumeUnit.CubicYard: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.CubicYard;
                    case VolumeUnit.Liter: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Liter;
                    case VolumeUnit.Gallon: return text + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Gallon;
                }
            }
            return text;
        }

        #endregion

        #region IXmlSerializable

        /// <summary>
        /// Used when a method receives null symbols; it keeps the constructor defaults.
        /// </summary>
        private static readonly QuantityUnitSymbols DefaultSymbols = new QuantityUnitSymbols();
        private static readonly Regex DecimalFormat = new Regex(@"^([-+]?\d*[.,]?\d+([eE][-+]?\d+)?)\s*(.*)$");

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // An empty element leaves the value unchanged and the reader just steps past it.
            // Otherwise the trimmed text is read in XmlConvert's culture-independent form, and
            // blank text also keeps the current value.
            if (!reader.IsEmptyElement)
            {
                var str = reader.ReadString().Trim();
                if (str.Length > 0)
                {
                    CubicMillimeters = XmlConvert.ToDouble(str);
                }
                // Consumes the closing tag so the reader ends up past this element.
                reader.ReadEndElement();
            }
            else
            {
                reader.Read();
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes only the element content, since the caller writes the enclosing element.
            // XmlConvert writes infinities as INF and -INF, which ReadXml accepts.
            writer.WriteString(XmlConvert.ToString(CubicMillimeters));
        }

        #endregion
    }
}
