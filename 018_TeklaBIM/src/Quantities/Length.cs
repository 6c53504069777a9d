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
    /// Provides methods for working with <see cref="Length"/> values.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [DebuggerDisplay("{Millimeters} millimeters")]
    public struct Length : IComparable, IComparable<Length>, IEquatable<Length>, IFormattableQuantity<LengthUnit>, INumericQuantity<Length>, INumericQuantity, IXmlSerializable
    {
        /// <summary>
        /// Millimetres are the only stored unit, and these factors convert to and from it. The
        /// imperial ones are exact: 304.8 is 12 × 25.4, and 914.4 is 3 × 304.8.
        /// </summary>
        private const double MillimetersInCentimeter = 10d;
        private const double MillimetersInMeter = 1000d;
        private const double MillimetersInInch = 25.4;
        private const double MillimetersInFoot = 304.8;
        private const double MillimetersInYard = 914.4;
        private const double InchesInFoot = 12d;

        public static readonly Length Zero;

        /// <summary>
        /// Defines one millimeter.
        /// </summary>
        public static readonly Length Millimeter = From(1d, LengthUnit.Millimeter);

        /// <summary>
        /// Defines one centimeter.
        /// </summary>
        public static readonly Length Centimeter = From(1d, LengthUnit.Centimeter);

        /// <summary>
        /// Defines one meter.
        /// </summary>
        public static readonly Length Meter = From(1d, LengthUnit.Meter);

        /// <summary>
        /// Defines one inch.
        /// </summary>
        public static readonly Length Inch = From(1d, LengthUnit.Inch);

        /// <summary>
        /// Defines one foot.
        /// </summary>
        public static readonly Length Foot = From(1d, LengthUnit.Foot);

        /// <summary>
        /// Defines one yard.
        /// </summary>
        public static readonly Length Yard = From(1d, LengthUnit.Yard);

        /// <summary>
        /// Used whenever a caller passes null symbols. Static fields initialise in textual order;
        /// the unit values above only call From, which reads constants and none of the fields
        /// below.
        /// </summary>
        private static readonly QuantityUnitSymbols DefaultSymbols = new QuantityUnitSymbols();

        /// <summary>
        /// Group 1 is the signed number with an optional exponent, group 2 the exponent alone, and
        /// group 3 everything after optional whitespace, taken as the unit symbol. Both '.' and ','
        /// pass here; which one is the decimal separator is left to double.TryParse and the format
        /// provider.
        /// </summary>
        private static readonly Regex DecimalFormat = new Regex("^([-+]?\\d*[.,]?\\d+([eE][-+]?\\d+)?)\\s*(.*)$");

        /// <summary>
        /// Feet-and-inches patterns, tried in this order on the unsigned text; the first match
        /// wins, so the order decides ambiguous input. Examples by index: 0 "5' 3 1/2\"", 1 "5'
        /// 3.5\"" or "5 3", 2 "5' 1/2\"", 3 "5.5'", 4 "3\" 1/2", 5 "12.5\"", 6 "1/2", 7 "3 1/2".
        /// The text between parts may be any non-digits, so in indexes 0, 1 and 7 the foot and inch
        /// marks are optional. Two plain integers are therefore read as feet and inches whatever
        /// lengthUnit is.
        /// </summary>
        private static readonly Regex[] FractionalFormat = new Regex[]
        {
            new Regex("^(\\d+)[^0-9.,/]+(\\d+)[^0-9]+(\\d+/\\d+)[^0-9]*$"),
            new Regex("^(\\d+)[^0-9.,/]+(\\d*[.,]?\\d+([eE][-+]?\\d+)?)[^0-9]*$"),
            new Regex("^(\\d+)\\'[^0-9]*(\\d+/\\d+)[^0-9]*$"),
            new Regex("^(\\d*[.,]?\\d+([eE][-+]?\\d+)?)\\'$"),
            new Regex("^(\\d+)\\\"[^0-9]*(\\d+/\\d+)[^0-9]*$"),
            new Regex("^(\\d*[.,]?\\d+([eE][-+]?\\d+)?)\\\"$"),
            new Regex("^(\\d+/\\d+)[^0-9]*$"),
            new Regex("^(\\d+)[^0-9.,/]+(\\d+/\\d+)[^0-9]*$")
        };

        /// <summary>
        /// Splits a format such as "0'0.0\"" into its feet part (group 2) and inch part (group 4).
        /// A format with neither mark fails to match, so plain numeric formats like "0.00" skip the
        /// mixed path.
        /// </summary>
        private static readonly Regex MixedFormat = new Regex("^((.*)\\')?((.*)\\\")?$");

        /// <summary>
        /// A space (also a non-breaking one) that groups thousands, as in "1 000 mm". It is dropped
        /// before parsing, so such a number is not taken for feet and inches.
        /// </summary>
        private static readonly Regex DigitGroupSpace = new Regex("(?<=\\d)\\s(?=\\d{3}(?![\\d/]))");

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Length"/> class.
        /// </summary>
        public Length(double millimeters) : this()
        {
            Millimeters = millimeters;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value in millimeter units.
        /// </summary>
        public double Millimeters { get; private set; }

        #endregion

        #region Operators

        /// <summary>
        /// Comparison and equality use raw double semantics on millimetres. There is no tolerance,
        /// and a NaN length is unequal to everything, itself included.
        /// </summary>
        public static bool operator ==(Length a, Length b)
        {
            return a.Millimeters == b.Millimeters;
        }

        public static bool operator !=(Length a, Length b)
        {
            return a.Millimeters != b.Millimeters;
        }

        public static bool operator <(Length a, Length b)
        {
            return a.Millimeters < b.Millimeters;
        }

        public static bool operator <=(Length a, Length b)
        {
            return a.Millimeters <= b.Millimeters;
        }

        public static bool operator >(Length a, Length b)
        {
            return a.Millimeters > b.Millimeters;
        }

        public static bool operator >=(Length a, Length b)
        {
            return a.Millimeters >= b.Millimeters;
        }

        public static Length operator +(Length a, Length b)
        {
            return new Length(a.Millimeters + b.Millimeters);
        }

        public static Length operator -(Length a)
        {
            return new Length(-a.Millimeters);
        }

        public static Length operator -(Length a, Length b)
        {
            return new Length(a.Millimeters - b.Millimeters);
        }

        public static Length operator *(Length a, double b)
        {
            return new Length(a.Millimeters * b);
        }

        public static Length operator *(double a, Length b)
        {
            return new Length(a * b.Millimeters);
        }

        public static Length operator /(Length a, double b)
        {
            return new Length(a.Millimeters / b);
        }

        /// <summary>
        /// Dividing two lengths cancels the unit and returns a plain ratio, which Round relies on.
        /// A zero divisor gives infinity or NaN, not an exception.
        /// </summary>
        public static double operator /(Length a, Length b)
        {
            return a.Millimeters / b.Millimeters;
        }

        /// <summary>
        /// The remainder keeps the sign of the left operand, as double % does: -700 mm % 300 mm is
        /// -100 mm.
        /// </summary>
        public static Length operator %(Length a, Length b)
        {
            return new Length(a.Millimeters % b.Millimeters);
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Creates a <see cref="Length"/> value from the specified value. 
        /// </summary>
        /// <param name="length">The length value.</param>
        /// <param name="lengthUnit">The unit of the length value.</param>
        /// <returns>A <see cref="Length"/> value.</returns>
        public static Length From(double length, LengthUnit lengthUnit)
        {
            // An unlisted unit is treated as millimetres, matching the fallback in To, so From and
            // To stay inverse.
            switch (lengthUnit)
            {
                case LengthUnit.Millimeter: return new Length(length);
                case LengthUnit.Centimeter: return new Length(length * MillimetersInCentimeter);
                case LengthUnit.Meter: return new Length(length * MillimetersInMeter);
                case LengthUnit.Inch: return new Length(length * MillimetersInInch);
                case LengthUnit.Foot: return new Length(length * MillimetersInFoot);
                case LengthUnit.Yard: return new Length(length * MillimetersInYard);
                default: return new Length(length);
            }
        }

        #endregion

        #region Parse and TryParse

        /// <summary>
        /// Creates a <see cref="Length"/> from the specified text representation.
        /// </summary>
        /// <param name="text">A string that represents a <see cref="Length"/> value.</param>
        /// <param name="lengthUnit">The <see cref="LengthUnit"/> to use if the specified string contains only a number without a length unit.</param>
        /// <param name="formatProvider">An object that supplies format information about the string.</param>
        /// <param name="symbols">The <see cref="QuantityUnitSymbols"/> to use, or <c>null</c> to use the <see cref="QuantityUnitSymbols.Default"/> symbols.</param>
        /// <returns>A <see cref="Length"/> value.</returns>
        /// <exception cref="FormatException">The specified string does not contain a valid value.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Message conveys the intent well enough")]
        public static Length Parse(string text, LengthUnit lengthUnit = LengthUnit.Millimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            Length result;
            if (TryParse(text, out result, lengthUnit, formatProvider, symbols))
                return result;
            else
                throw new FormatException("Could not parse the specified string.");
        }

        /// <summary>
        /// Tries to create a <see cref="Length"/> from the specified text representation.
        /// </summary>
        /// <param name="text">A string that represents a <see cref="Length"/> value.</param>
        /// <param name="result">When this method returns, contains a <see cref="Length"/> value, if the parse operation succeeded; otherwise zero. This parameter is passed uninitialized.</param>
        /// <param name="lengthUnit">The <see cref="LengthUnit"/> to use if the specified string contains only a number without a length unit.</param>
        /// <param name="formatProvider">An object that supplies format information about the string.</param>
        /// <param name="symbols">The <see cref="QuantityUnitSymbols"/> to use, or <c>null</c> to use the <see cref="QuantityUnitSymbols.Default"/> symbols.</param>
        /// <returns><c>true</c> if the parse operation succeeded; otherwise <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "TypeForwardedToAttribute")]
        public static bool TryParse(string text, out Length result, LengthUnit lengthUnit = LengthUnit.Millimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (text == null)
            {
                result = default(Length);
                return false;
            }

            if (symbols == null)
                symbols = DefaultSymbols;

            // An empty string is the text form of NaN, mirroring ToString, and it counts as a
            // successful parse.
            if (text == string.Empty)
            {
                result = new Length(double.NaN);
                return true;
            }

            // The zero and infinity symbols are matched exactly, before any number parsing, so
            // they take precedence over every pattern below.
            if (text == symbols.Zero)
            {
                result = new Length(0.0);
                return true;
            }

            if (text == symbols.Infinity || text == symbols.PositiveInfinity)
            {
                result = new Length(double.PositiveInfinity);
                return true;
            }

            if (text == symbols.NegativeInfinity)
            {
                result = new Length(double.NegativeInfinity);
                return true;
            }

            if (!string.IsNullOrEmpty(text))
            {
                var isNegative = false;
                // The sign is stripped here because none of the feet-and-inches patterns accept
                // one, and it is reapplied to the total: "-5' 3\"" gives -63 inches.
                var trimmed = DigitGroupSpace.Replace(text.Trim(), string.Empty);
                var t = trimmed;
                if (t.StartsWith("-", StringComparison.CurrentCultureIgnoreCase))
                {
                    isNegative = true;
                    t = t.Remove(0, 1);
                }
                else if (t.StartsWith("+", StringComparison.CurrentCultureIgnoreCase))
                {
                    isNegative = false;
                    t = t.Remove(0, 1);
                }

                for (var fractionalFormatIndex = 0; fractionalFormatIndex < FractionalFormat.Length; fractionalFormatIndex++)
                {
                    var match = FractionalFormat[fractionalFormatIndex].Match(t);
                    if (match.Success)
                    {
                        double feet = 0.0, inches = 0.0, fractions = 0.0;
                        // Reads "n/d" as a ratio of two integers. The division is done in double,
                        // so a zero denominator gives infinity or NaN rather than an exception.
                        Func<string, double> fractionOf = s =>
                            {
                                var format = s.Split('/');
                                var n = int.Parse(format[0], NumberStyles.Integer, formatProvider);
                                var d = int.Parse(format[1], NumberStyles.Integer, formatProvider);
                                return (double)n / d;
                            };
                        switch (fractionalFormatIndex)
                        {
                            case 0:
                                feet = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                inches = int.Parse(match.Groups[2].Value, NumberStyles.Integer, formatProvider);
                                fractions = fractionOf(match.Groups[3].Value);
                                break;
                            case 1:
                                feet = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                inches = double.Parse(match.Groups[2].Value, NumberStyles.Float, formatProvider);
                                break;
                            case 2:
                                feet = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                fractions = fractionOf(match.Groups[2].Value);
                                break;
                            case 3:
                                feet = double.Parse(match.Groups[1].Value, NumberStyles.Float, formatProvider);
                                break;
                            case 4:
                                inches = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                fractions = fractionOf(match.Groups[2].Value);
                                break;
                            case 5:
                                inches = double.Parse(match.Groups[1].Value, NumberStyles.Float, formatProvider);
                                break;
                            case 6:
                                fractions = fractionOf(match.Groups[1].Value);
                                break;
                            case 7:
                                // Two bare numbers with a fraction are read as feet only when the
                                // fallback unit is Foot. The fraction is always inches, so "3 1/2"
                                // gives 36.5 inches for Foot and 3.5 inches otherwise.
                                if (lengthUnit == LengthUnit.Foot)
                                    feet = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                else
                                    inches = int.Parse(match.Groups[1].Value, NumberStyles.Integer, formatProvider);
                                fractions = fractionOf(match.Groups[2].Value);
                                break;
                        }

                        // Everything is summed in inches before conversion. For example, "5' 3
                        // 1/2\"" is 5 × 12 + 3 + 0.5 = 63.5 in, which is 1612.9 mm.
                        var d1 = ((feet * InchesInFoot) + inches + fractions);
                        if (isNegative) d1 *= -1D;
                        result = Length.From(d1, LengthUnit.Inch);
                        return true;
                    }
                }

                double number = 0;
                // This matches the trimmed text, which carries its own optional sign, not the
                // stripped copy used above. A bare number such as "12" reaches here because every
                // pattern above needs a mark, a fraction or a second number.
                var m1 = DecimalFormat.Match(trimmed);
                if (m1.Success && double.TryParse(m1.Groups[1].Value, NumberStyles.Float, formatProvider, out number))
                {
                    // Symbols are compared exactly and case-sensitively. Text after the number
                    // that matches no symbol does not fail the parse; the number is taken in
                    // lengthUnit, so "12 xyz" gives 12 of the fallback unit.
                    var symbol = m1.Groups[3].Value;
                    if (symbol == symbols.Millimeter)
                    {
                        result = Length.From(number, LengthUnit.Millimeter);
                        return true;
                    }

                    if (symbol == symbols.Centimeter)
                    {
                        result = Length.From(number, LengthUnit.Centimeter);
                        return true;
                    }

                    if (symbol == symbols.Meter)
                    {
                        result = Length.From(number, LengthUnit.Meter);
                        return true;
                    }

                    if (symbol == symbols.Inch)
                    {
                        result = Length.From(number, LengthUnit.Inch);
                        return true;
                    }

                    if (symbol == symbols.Foot)
                    {
                        result = Length.From(number, LengthUnit.Foot);
                        return true;
                    }

                    if (symbol == symbols.Yard)
                    {
                        result = Length.From(number, LengthUnit.Yard);
                        return true;
                    }

                    result = Length.From(number, lengthUnit);
                    return true;
                }
            }

            result = default(Length);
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
        /// If <paramref name="other"/> is not a <see cref="Length"/>, this method throws an <see cref="ArgumentException"/>.
        /// </returns>
        /// <exception cref="ArgumentException"><paramref name="other"/> is not a <see cref="Length"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "ArgumentException says it all")]
        public int CompareTo(object other)
        {
            if (other is Length)
                return CompareTo((Length)other);
            else
                throw new ArgumentException("Invalid argument type.");
        }

        /// <summary>
        /// Compares the current value of this instance with another object and returns an integer that indicates whether the current value precedes, follows, or occurs in the same position in the sort order as the value of the other object.
        /// </summary>
        /// <param name="other">A value to compare to this instance.</param>
        /// <returns>A 32-bit signed integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the <paramref name="other"/> parameter.</returns>
        public int CompareTo(Length other)
        {
            // double.CompareTo treats NaN as equal to NaN and smaller than every other value.
            // Sorting therefore orders NaN, while == and Equals still report NaN unequal to
            // itself.
            return Millimeters.CompareTo(other.Millimeters);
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
            if (!(other is Length)) return false;
            return Equals((Length)other);
        }

        /// <summary>
        /// Determines whether this instance and the specified <see cref="Length"/> object represent the same value.
        /// </summary>
        /// <param name="other">A <see cref="Length"/> object to compare to this instance.</param>
        /// <returns><c>true</c> if the <paramref name="other"/> parameter is equal to the value of this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(Length other)
        {
            // Uses ==, so NaN never equals itself, while 0 and -0 are equal.
            return Millimeters == other.Millimeters;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return Millimeters.GetHashCode();
        }

        /// <summary>
        /// Determines whether the value of this instance is undefined.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has no defined value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNaN()
        {
            return double.IsNaN(Millimeters);
        }

        /// <summary>
        /// Determines whether the value of this instance is positive or negative infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to positive or negative infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInfinity()
        {
            return double.IsInfinity(Millimeters);
        }

        /// <summary>
        /// Determines whether the value of this instance is positive infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to positive infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(Millimeters);
        }

        /// <summary>
        /// Determines whether the value of this instance is negative infinity.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance evaluates to negative infinity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(Millimeters);
        }

        #endregion

        #region Round, To, and To*

        /// <summary>
        /// Rounds the value of this instance to the specified precision value using the rounding mode.
        /// </summary>
        /// <param name="precision">The <see cref="Length"/> that represents the precision value to round to.</param>
        /// <param name="roundingMode">The <see cref="RoundingMode"/> that represents the rounding mode to round with.</param>
        /// <returns>A <see cref="Length"/> value.</returns>
        public Length Round(Length precision, RoundingMode roundingMode)
        {
            // Rounds the number of precision steps, then scales back. Example: 1234 mm to 5 mm is
            // 246.8 steps, so Nearest and Up give 1235 mm and Down gives 1230 mm. Exact midpoints
            // go away from zero, so 12.5 mm gives 15 mm. Up and Down follow Ceiling and Floor, so
            // -1234 mm Down gives -1235 mm. A zero precision yields NaN, and an unlisted mode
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
        /// <param name="lengthUnit">The <see cref="LengthUnit"/> to convert to.</param>
        /// <returns>A double-precision floating point number.</returns>
        public double To(LengthUnit lengthUnit)
        {
            // Inverse of From; an unlisted unit returns millimetres.
            switch (lengthUnit)
            {
                case LengthUnit.Millimeter: return Millimeters;
                case LengthUnit.Centimeter: return Millimeters / MillimetersInCentimeter;
                case LengthUnit.Meter: return Millimeters / MillimetersInMeter;
                case LengthUnit.Inch: return Millimeters / MillimetersInInch;
                case LengthUnit.Foot: return Millimeters / MillimetersInFoot;
                case LengthUnit.Yard: return Millimeters / MillimetersInYard;
                default: return Millimeters;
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
            return ToString(LengthUnit.Millimeter, null, null, null);
        }

        /// <summary>
        /// Returns the textual representation of this instance with the specified length unit, format, format provider, and symbols.
        /// </summary>
        /// <param name="lengthUnit">The length unit.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <param name="symbols">The format symbols.</param>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public string ToString(LengthUnit lengthUnit, string format = null, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null)
                symbols = DefaultSymbols;

            // The zero symbol wins over every format, including fractional ones, and is skipped
            // only when Zero is null. Negative zero compares equal to 0.0 and gets the same
            // symbol.
            if (Millimeters == 0.0 && symbols.Zero != null)
                return symbols.Zero;

            // NaN prints as an empty string, which TryParse reads back as NaN.
            if (IsNaN())
                return string.Empty;

            if (IsPositiveInfinity())
                return symbols.Infinity;

            if (IsNegativeInfinity())
                return symbols.NegativeInfinity;

            var maximumFractionalDenominator = 0;
            // Fraction formats apply only to inch and foot output. For other units a string such
            // as "1/8" falls through to the mixed and decimal checks below.
            if (lengthUnit == LengthUnit.Inch || lengthUnit == LengthUnit.Foot)
            {
                switch (format)
                {
                    // Only these power-of-two denominators are recognised. Any other "1/n" leaves
                    // the maximum at 0, so it is not treated as fractional.
                    case "1/1": maximumFractionalDenominator = 1; break;
                    case "1/2": maximumFractionalDenominator = 2; break;
                    case "1/4": maximumFractionalDenominator = 4; break;
                    case "1/8": maximumFractionalDenominator = 8; break;
                    case "1/16": maximumFractionalDenominator = 16; break;
                    case "1/32": maximumFractionalDenominator = 32; break;
                    case "1/64": maximumFractionalDenominator = 64; break;
                    case "1/128": maximumFractionalDenominator = 128; break;
                }
            }

            string feetFormatString = null, inchesFormatString = null;
            if (!string.IsNullOrEmpty(format))
            {
                var match = MixedFormat.Match(format);
                if (match.Success)
                {
                    feetFormatString = match.Groups[2].Value;
                    inchesFormatString = match.Groups[4].Value;
                }
            }

            // Fractional output takes precedence over a mixed format.
            if (maximumFractionalDenominator > 0)
                return ToFractionalString(lengthUnit, formatProvider, symbols, maximumFractionalDenominator);

            if (feetFormatString != null && inchesFormatString != null)
            {
                return ToMixedString(lengthUnit, formatProvider, symbols, feetFormatString, inchesFormatString);
            }

            return ToDecimalString(lengthUnit, format, formatProvider, symbols);
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Content is millimetres as xsd:double. Empty or whitespace-only content leaves the
            // current value unchanged.
            reader.MoveToContent();
            if (!reader.IsEmptyElement)
            {
                var s = reader.ReadString().Trim();
                if (s.Length > 0)
                {
                    Millimeters = XmlConvert.ToDouble(s);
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
            writer.WriteString(XmlConvert.ToString(Millimeters));
        }

        #endregion

        #region Private methods

        private string ToFractionalString(LengthUnit lengthUnit, IFormatProvider formatProvider, QuantityUnitSymbols symbols, int maximumFractionalDenominator)
        {
            // Works on the absolute value in inches, so feet, inches and numerator are all
            // non-negative; the sign is taken from the stored value.
            var t = Math.Abs(To(LengthUnit.Inch));
            var feet = 0;
            if (lengthUnit == LengthUnit.Foot)
            {
                feet = (int)Math.Truncate(t / InchesInFoot);
                t -= feet * InchesInFoot;
            }

            var inches = (int)Math.Truncate(t);
            t -= inches;

            // Rounding can reach a whole inch, and the next two lines carry it into inches. With
            // 1/8, 11.99" gives 11 inches and round(0.99 × 8) = 8, so the result becomes 12 inches
            // with numerator 0. For Foot output the block below then turns that into 1 foot 0
            // inches.
            var fractionalNumerator = (int)Math.Round(t * maximumFractionalDenominator, MidpointRounding.AwayFromZero);
            var fractionalDenominator = maximumFractionalDenominator;
            inches += fractionalNumerator / fractionalDenominator;
            fractionalNumerator = fractionalNumerator % fractionalDenominator;

            if (lengthUnit == LengthUnit.Foot)
            {
                // Carries inch overflow from rounding into feet, which keeps inches in 0 to 11 for
                // Foot output.
                feet += inches / 12;
                inches = inches % 12;
            }

            // Denominators are powers of two, so halving while both numbers are even gives lowest
            // terms, e.g. 8/16 becomes 1/2.
            while (fractionalNumerator > 1 && (fractionalNumerator % 2 == 0) && (fractionalDenominator > 1) && (fractionalDenominator % 2 == 0))
            {
                fractionalNumerator /= 2;
                fractionalDenominator /= 2;
            }

            // A value that rounds to zero prints without a minus sign, because this return comes
            // before the sign is written.
            if (feet == 0 && inches == 0 && fractionalNumerator == 0)
            {
                if (lengthUnit == LengthUnit.Foot)
                    return "0'";

                return "0\"";
            }

            var output = new System.Text.StringBuilder();

            // Negative symbol?
            if (Millimeters < 0.0)
            {
                output.Append('-');
            }

            // Is feet > 0?
            if (feet > 0)
            {
                output.Append(feet.ToString(formatProvider)).Append("'");
            }

            // Print inches symbol after feet only if there's inches, also the inches unit symbol placement
            // is such that it is before fractions.
            if (inches > 0 || symbols.InchSymbolPlacement == InchSymbolPlacement.BeforeFractions)
            {
                if (feet > 0)
                {
                    output.Append(symbols.SeparatorBetweenFeetAndInches);
                }

                // This is reached with zero inches only under BeforeFractions placement. That
                // placement always writes an inch count, so the inch mark can precede the
                // fraction.
                output.Append(inches.ToString(formatProvider));

                // Add the inch symbol here if it is placed before the fractions, or if no fractions
                // are to be printed. If fractions follow, add the separator, or a whitespace if the
                // separator is empty and the inch symbol is placed after the fractions.
                if (symbols.InchSymbolPlacement == InchSymbolPlacement.BeforeFractions || fractionalNumerator == 0)
                {
                    output.Append('"');
                }

                if (fractionalNumerator > 0)
                {
                    // With AfterFractions placement the inch mark trails the fraction. A space is
                    // forced when no separator is configured, so "3 1/2\"" is not run together as
                    // "31/2\"".
                    if (symbols.InchSymbolPlacement == InchSymbolPlacement.AfterFractions && symbols.SeparatorBetweenInchesAndFractions.Length == 0)
                        output.Append(' ');
                    else
                        output.Append(symbols.SeparatorBetweenInchesAndFractions);
                }
            }
            else if (feet > 0 && fractionalNumerator > 0)
            {
                // No inch count is written on this branch, so the feet-to-inches separator goes
                // straight before the fraction.
                output.Append(symbols.SeparatorBetweenFeetAndInches);
            }

            // Is fractionalNumerator > 0?
            if (fractionalNumerator > 0)
            {
                output.Append(fractionalNumerator.ToString(formatProvider)).Append('/').Append(fractionalDenominator.ToString(formatProvider));

                if (symbols.InchSymbolPlacement == InchSymbolPlacement.AfterFractions)
                {
                    output.Append('"');
                }
            }

            return output.ToString();
        }

        private string ToMixedString(LengthUnit lengthUnit, IFormatProvider formatProvider, QuantityUnitSymbols symbols, string feetFormatString, string inchesFormatString)
        {
            var output = new System.Text.StringBuilder();

            if (feetFormatString.Length > 0 && inchesFormatString.Length > 0)
            {
                // Feet are always split off here, even for Inch output; lengthUnit only chooses
                // which zero form is printed. With "0'0.#\"", 1612.9 mm is 63.5 in, which gives 5
                // ft and 3.5 in, written as 5' + separator + 3.5".
                var inches = Math.Abs(To(LengthUnit.Inch));
                var feet = Math.Truncate(inches / InchesInFoot);
                inches -= feet * InchesInFoot;

                // Inches that the format rounds up to a whole foot are carried into the feet, so
                // 71.97 in with "0'0\"" gives 6', not 5'12".
                double shownInches;
                if (double.TryParse(inches.ToString(inchesFormatString, formatProvider), NumberStyles.Float, formatProvider, out shownInches) && shownInches >= InchesInFoot)
                {
                    feet += 1;
                    inches = 0;
                }

                if (feet == 0 && inches == 0)
                {
                    if (lengthUnit == LengthUnit.Foot)
                        output.Append(feet.ToString(feetFormatString, formatProvider)).Append("'");
                    else
                        output.Append(inches.ToString(inchesFormatString, formatProvider)).Append('"');
                }
                else
                {
                    if (Millimeters < 0.0)
                    {
                        output.Append('-');
                    }

                    if (feet > 0.0)
                    {
                        output.Append(feet.ToString(feetFormatString, formatProvider)).Append("'");
                    }

                    if (feet > 0.0 && inches > 0.0)
                    {
                        output.Append(symbols.SeparatorBetweenFeetAndInches);
                    }

                    if (inches > 0.0)
                    {
                        output.Append(inches.ToString(inchesFormatString, formatProvider)).Append('"');
                    }
                }
            }
            else if (feetFormatString.Length > 0)
            {
                // With only one part in the format, the whole signed length is expressed in that
                // unit. For example, 1612.9 mm with "0.##'" prints 5.29'.
                output.Append(To(LengthUnit.Foot).ToString(feetFormatString, formatProvider)).Append("'");
            }
            else if (inchesFormatString.Length > 0)
            {
                output.Append(To(LengthUnit.Inch).ToString(inchesFormatString, formatProvider)).Append('"');
            }

            return output.ToString();
        }

        private string ToDecimalString(LengthUnit lengthUnit, string format, IFormatProvider formatProvider, QuantityUnitSymbols symbols)
        {
            var result = To(lengthUnit).ToString(format, formatProvider);

            // NoSymbols is detected by reference. Only that exact instance suppresses the symbol;
            // another instance with the same content does not.
            if (!ReferenceEquals(symbols, QuantityUnitSymbols.NoSymbols))
            {
                switch (lengthUnit)
                {
                    case LengthUnit.Millimeter: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Millimeter;
                    case LengthUnit.Centimeter: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Centimeter;
                    case LengthUnit.Meter: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Meter;
                    case LengthUnit.Inch: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Inch;
                    case LengthUnit.Foot: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Foot;
                    case LengthUnit.Yard: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Yard;
                    // To converted an unlisted unit as millimetres, so it gets the millimetre
                    // symbol.
                    default: return result + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.Millimeter;
                }
            }

            return result;
        }

        #endregion
    }
}
