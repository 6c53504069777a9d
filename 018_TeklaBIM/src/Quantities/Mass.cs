using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Tekla.BIM.Quantities
{
    /// <summary>
    /// Provides methods for working with <see cref="Mass"/> values.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [DebuggerDisplay("{Kilograms} kilograms")]
    public struct Mass : IComparable, IComparable<Mass>, IEquatable<Mass>, IFormattableQuantity<MassUnit>, INumericQuantity<Mass>, INumericQuantity, IXmlSerializable
    {
        /// <summary>
        /// Kilograms are the only stored unit. The pound factor is exact, and the short ton is 2000
        /// pounds: 2000 × 0.45359237 = 907.18474.
        /// </summary>
        private const double KilogramsInTonne = 1000.0;
        private const double KilogramsInPound = 0.45359237;
        private const double KilogramsInShortTon = 907.18474;

        /// <summary>
        /// Defines the zero mass.
        /// </summary>
        public static readonly Mass Zero;

        /// <summary>
        /// Defines one kilogram.
        /// </summary>
        public static readonly Mass Kilogram = From(1d, MassUnit.Kilogram);

        /// <summary>
        /// Defines one tonne.
        /// </summary>
        public static readonly Mass Tonne = From(1d, MassUnit.Tonne);

        /// <summary>
        /// Defines one pound.
        /// </summary>
        public static readonly Mass Pound = From(1d, MassUnit.Pound);

        /// <summary>
        /// Defines one short ton.
        /// </summary>
        public static readonly Mass ShortTon = From(1d, MassUnit.ShortTon);

        /// <summary>
        /// Used whenever a caller passes null symbols. Static fields initialise in textual order;
        /// the unit values above only call From, which reads nothing but constants.
        /// </summary>
        private static readonly QuantityUnitSymbols DefaultSymbols = new QuantityUnitSymbols();

        /// <summary>
        /// Group 1 is the signed number with an optional exponent, and group 3 is the rest after
        /// optional whitespace, compared as the unit symbol. Mass has no feet-and-inches style
        /// forms.
        /// </summary>
        private static readonly Regex DecimalFormat = new Regex("^([-+]?\\d*[.,]?\\d+([eE][-+]?\\d+)?)\\s*(.*)$");

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mass"/> class.
        /// </summary>
        public Mass(double kilograms) : this()
        {
            Kilograms = kilograms;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value in kilogram units.
        /// </summary>
        public double Kilograms { get; private set; }

        #endregion

        #region Operators

        /// <summary>
        /// Same raw double semantics as Length: there is no tolerance, and a NaN mass is unequal to
        /// everything, itself included.
        /// </summary>
        public static bool operator ==(Mass a, Mass b)
        {
            return a.Kilograms == b.Kilograms;
        }

        public static bool operator !=(Mass a, Mass b)
        {
            return a.Kilograms != b.Kilograms;
        }

        public static bool operator <(Mass a, Mass b)
        {
            return a.Kilograms < b.Kilograms;
        }

        public static bool operator <=(Mass a, Mass b)
        {
            return a.Kilograms <= b.Kilograms;
        }

        public static bool operator >(Mass a, Mass b)
        {
            return a.Kilograms > b.Kilograms;
        }

        public static bool operator >=(Mass a, Mass b)
        {
            return a.Kilograms >= b.Kilograms;
        }

        public static Mass operator +(Mass a, Mass b)
        {
            return new Mass(a.Kilograms + b.Kilograms);
        }

        public static Mass operator -(Mass a)
        {
            return new Mass(-a.Kilograms);
        }

        public static Mass operator -(Mass a, Mass b)
        {
            return new Mass(a.Kilograms - b.Kilograms);
        }

        public static Mass operator *(Mass a, double b)
        {
            return new Mass(a.Kilograms * b);
        }

        public static Mass operator *(double a, Mass b)
        {
            return new Mass(a * b.Kilograms);
        }

        public static Mass operator /(Mass a, double b)
        {
            return new Mass(a.Kilograms / b);
        }

        /// <summary>
        /// Dividing two masses returns a plain ratio, which Round depends on. A zero divisor gives
        /// infinity or NaN.
        /// </summary>
        public static double operator /(Mass a, Mass b)
        {
            return a.Kilograms / b.Kilograms;
        }

        /// <summary>
        /// The sign follows the left operand, e.g. -700 kg % 300 kg is -100 kg.
        /// </summary>
        public static Mass operator %(Mass a, Mass b)
        {
            return new Mass(a.Kilograms % b.Kilograms);
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Creates a <see cref="Mass"/> value from the specified value. 
        /// </summary>
        /// <param name="mass">The mass value.</param>
        /// <param name="massUnit">The unit of the mass value.</param>
        /// <returns>A <see cref="Mass"/> value.</returns>
        public static Mass From(double mass, MassUnit massUnit)
        {
            // An unlisted unit is taken as kilograms, matching To. Examples: 2.5 tonnes is 2500
            // kg, and 10 pounds is 4.5359237 kg.
            switch (massUnit)
            {
                case MassUnit.Kilogram: return new Mass(mass);
                case MassUnit.Tonne: return new Mass(mass * KilogramsInTonne);
                case MassUnit.Pound: return new Mass(mass * KilogramsInPound);
                case MassUnit.ShortTon: return new Mass(mass * KilogramsInShortTon);
                default: return new Mass(mass);
            }
        }

        #endregion

        #region Parse and TryParse

        /// <summary>
        /// Creates a <see cref="Mass"/> from the specified text representation.
        /// </summary>
        /// <param name="text">A string that represents a <see cref="Mass"/> value.</param>
        /// <param name="massUnit">The <see cref="MassUnit"/> to use if the specified string contains only a number without a mass unit.</param>
        /// <param name="formatProvider">An object that supplies format information about the string.</param>
        /// <param name="symbols">The <see cref="QuantityUnitSymbols"/> to use, or <c>null</c> to use the <see cref="QuantityUnitSymbols.Default"/> symbols.</param>
        /// <returns>A <see cref="Mass"/> value.</returns>
        /// <exception cref="FormatException">The specified string does not contain a valid value.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Message conveys the intent well enough")]
        public static Mass Parse(string text, MassUnit massUnit = MassUnit.Kilogram, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            Mass result;
            if (TryParse(text, out result, massUnit, formatProvider, symbols))
                return result;
            else
                throw new FormatException("Could not parse the specified string.");
        }

        /// <summary>
        /// Tries to create a <see cref="Mass"/> from the specified text representation.
        /// </summary>
        /// <param name="text">A string that represents a <see cref="Mass"/> value.</param>
        /// <param name="result">When this method returns, contains a <see cref="Mass"/> value, if the parse operation succeeded; otherwise zero. This parameter is passed uninitialized.</param>
        /// <param name="massUnit">The <see cref="MassUnit"/> to use if the specified string contains only a number without a mass unit.</param>
        /// <param name="formatProvider">An object that supplies format information about the string.</param>
        /// <param name="symbols">The <see cref="QuantityUnitSymbols"/> to use, or <c>null</c> to use the <see cref="QuantityUnitSymbols.Default"/> symbols.</param>
        /// <returns><c>true</c> if the parse operation succeeded; otherwise <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "TypeForwardedToAttribute")]
        public static bool TryParse(string text, out Mass result, MassUnit massUnit = MassUnit.Kilogram, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            // These checks run in a different order from Length.TryParse. The zero symbol comes
            // first and is guarded so a null Zero is never compared, then the empty string is read
            // as NaN.
            if (symbols == null)
                symbols = DefaultSymbols;

            if (text == symbols.Zero && symbols.Zero != null)
            {
                result = new Mass(0.0);
                return true;
            }

            // Empty text is the text form of NaN, since ToString returns an empty string for NaN.
            if (text == string.Empty)
            {
                result = new Mass(double.NaN);
                return true;
            }

            // The infinity symbols are matched exactly, before any number parsing.
            if (text == symbols.Infinity || text == symbols.PositiveInfinity)
            {
                result = new Mass(double.PositiveInfinity);
                return true;
            }

            if (text == symbols.NegativeInfinity)
            {
                result = new Mass(double.NegativeInfinity);
                return true;
            }

            if (!string.IsNullOrEmpty(text))
            {
                double number = 0;
                var m1 = DecimalFormat.Match(text);
                // The pattern handles any sign itself. It is matched against the untrimmed text,
                // so leading whitespace prevents a match.
                if (m1.Success && double.TryParse(m1.Groups[1].Value, NumberStyles.Float, formatProvider, out number))
                {
                    // Matching is exact and case-sensitive. An unrecognised symbol does not fail
                    // the parse but falls back to massUnit, so "12 xyz" gives 12 of massUnit.
                    var symbol = m1.Groups[3].Value;
                    if (symbol == symbols.Kilogram)
                    {
                        result = Mass.From(number, MassUnit.Kilogram);
                        return true;
                    }

                    if (symbol == symbols.Tonne)
                    {
                        result = Mass.From(number, MassUnit.Tonne);
                        return true;
                    }

                    if (symbol == symbols.Pound)
                    {
                        result = Mass.From(number, MassUnit.Pound);
                        return true;
                    }

                    if (symbol == symbols.ShortTon)
                    {
                        result = Mass.From(number, MassUnit.ShortTon);
                        return true;
                    }

                    result = Mass.From(number, massUnit);
                    return true;
                }
            }

            result = default(Mass);
            return false;
        }

        #endregion

        #region Predicates, comparision etc

        /// <summary>
        /// Compares the current value of this instance with another object and returns an integer that indicates whether the current value precedes, follows, or occurs in the same position in the sort order as the value of the other object.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the <paramref name="other"/> parameter.
        /// If <paramref name="other"/> is not a <see cref="Mass"/>, this method throws an <see cref="ArgumentException"/>.
        /// </returns>
        /// <exception cref="ArgumentException"><paramref name="other"/> is not a <see cref="Mass"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "ArgumentException says it all")]
        public int CompareTo(object other)
        {
            if (other is Mass)
                return CompareTo((Mass)other);
            else
                throw new ArgumentException("Invalid argument type.");
        }

        /// <summary>
        /// Compares the current value of this instance with another object and returns an integer that indicates whether the current value precedes, follows, or occurs in the same position in the sort order as the value of the other object.
        /// </summary>
        /// <param name="other">A value to compare to this instance.</param>
        /// <returns>A 32-bit signed integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the <paramref name="other"/> parameter.</returns>
        public int CompareTo(Mass other)
        {
            // double.CompareTo orders NaN as equal to itself and below all other values, unlike ==
            // and Equals, which report NaN unequal to itself.
            return Kilograms.CompareTo(other.Kilograms);
        }

        /// <summary>
        /// Determines whether this instance and a specified object represent the same value.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns>
        /// <c>true</c> if <paramref name="other"/> is equal to the current instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            if (!(other is Mass)) return false;
            return Equals((Mass)other);
        }

        /// <summary>
        /// Determines whether this instance and the specified <see cref="Mass"/> object represent the same value.
        /// </summary>
        /// <param name="other">A <see cref="Mass"/> object to compare to this instance.</param>
        /// <returns><c>true</c> if the <paramref name="other"/> parameter is equal to the value of this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(Mass other)
        {
            // Uses ==, so NaN never equals itself, while 0 and -0 are equal.
            return Kilograms == other.Kilograms;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return Kilograms.GetHashCode();
        }

        /// <summary>
        /// Determines whether the value of this instance is undefined.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has no defined value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNaN()
        {
            return double.IsNaN(Kilograms);
        }

        /// <summary>
        /// Determines whether the value of this instance is positive or negative infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to positive or negative infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInfinity()
        {
            return double.IsInfinity(Kilograms);
        }

        /// <summary>
        /// Determines whether the value of this instance is positive infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to positive infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(Kilograms);
        }

        /// <summary>
        /// Determines whether the value of this instance is negative infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to negative infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(Kilograms);
        }

        #endregion

        #region Round, To, and To*

        /// <summary>
        /// Rounds the value of this instance to the specified precision value using the rounding mode.
        /// </summary>
        /// <param name="precision">The <see cref="Mass"/> that represents the precision value to round to.</param>
        /// <param name="roundingMode">The <see cref="RoundingMode"/> that represents the rounding mode to round with.</param>
        /// <returns>A <see cref="Mass"/> value.</returns>
        public Mass Round(Mass precision, RoundingMode roundingMode)
        {
            // Rounds the number of precision steps, then scales back. 1234 kg to 5 kg is 246.8
            // steps, so Nearest and Up give 1235 kg and Down gives 1230 kg; exact midpoints go
            // away from zero. Up and Down follow Ceiling and Floor, so negative values move toward
            // negative infinity under Down. A zero precision gives NaN, and an unlisted mode
            // leaves the ratio unrounded.
            var result = this / precision;
            switch (roundingMode)
            {
                case RoundingMode.Nearest: result = Math.Round(result, MidpointRounding.AwayFromZero); break;
                case RoundingMode.Up: result = Math.Ceiling(result); break;
                case RoundingMode.Down: result = Math.Floor(result); break;
            }
            return result * precision;
        }

        /// <summary>
        /// Gets the value in the specified unit.
        /// </summary>
        /// <param name="massUnit">The <see cref="MassUnit"/> to convert to.</param>
        /// <returns>A double-precision floating point number.</returns>
        public double To(MassUnit massUnit)
        {
            // Inverse of From; an unlisted unit returns kilograms.
            switch (massUnit)
            {
                case MassUnit.Kilogram: return Kilograms;
                case MassUnit.Tonne: return Kilograms / KilogramsInTonne;
                case MassUnit.Pound: return Kilograms / KilogramsInPound;
                case MassUnit.ShortTon: return Kilograms / KilogramsInShortTon;
                default: return Kilograms;
            }
        }

        #endregion

        #region ToString

        /// <summary>
        /// Returns the textual representation of this instance. 
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return ToString(MassUnit.Kilogram, null, null, null);
        }

        /// <summary>
        /// Returns the textual representation of this instance with the specified mass unit, format, format provider, and symbols.
        /// </summary>
        /// <param name="massUnit">The mass unit.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <param name="symbols">The format symbols.</param>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public string ToString(MassUnit massUnit, string format = null, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null)
                symbols = DefaultSymbols;

            // The zero symbol takes precedence over any format. NaN prints as the empty string,
            // which TryParse reads back as NaN.
            if (Kilograms == 0.0 && symbols.Zero != null)
                return symbols.Zero;

            if (IsNaN())
                return string.Empty;

            if (IsPositiveInfinity())
                return symbols.Infinity;

            if (IsNegativeInfinity())
                return symbols.NegativeInfinity;

            var result = To(massUnit).ToString(format, formatProvider);

            // NoSymbols is recognised by reference only, and any other instance appends its
            // separator and symbol. For example, 2500 kg as Tonne with "0.0" gives 2.5, in the
            // provider's decimal style, followed by them.
            if (!ReferenceEquals(symbols, QuantityUnitSymbols.NoSymbols))
            {
                switch (massUnit)
                {
                    case MassUnit.Kilogram: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Kilogram;
                    case MassUnit.Tonne: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Tonne;
                    case MassUnit.Pound: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Pound;
                    case MassUnit.ShortTon: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.ShortTon;
                    // To converted an unlisted unit as kilograms, so it gets the kilogram symbol.
                    default: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Kilogram;
                }
            }

            return result;
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (!reader.IsEmptyElement)
            {
                // Content is kilograms as xsd:double. Empty or whitespace-only content leaves the
                // current value unchanged.
                var s = reader.ReadString().Trim();
                if (s.Length > 0)
                {
                    Kilograms = XmlConvert.ToDouble(s);
                }

                reader.ReadEndElement();
            }
            else
            {
                reader.Read();
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Always writes kilograms in invariant XML form, whatever the display unit. Infinities
            // and NaN round-trip as "INF", "-INF" and "NaN".
            writer.WriteString(XmlConvert.ToString(Kilograms));
        }

        #endregion
    }
}
