namespace Tekla.BIM.Quantities
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Area stored as one double in square millimeters; every unit converts through that value. NaN
    /// stands for an undefined area, and positive or negative infinity are allowed.
    /// </summary>
    [Serializable, DebuggerDisplay("{SquareMillimeters} square millimeters"), StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Area : IComparable, IComparable<Area>, IEquatable<Area>, IFormattableQuantity<AreaUnit>, INumericQuantity<Area>, INumericQuantity, IXmlSerializable
    {
        /// <summary>
        /// 10 mm × 10 mm.
        /// </summary>
        private const double SquareMillimetersInSquareCentimeter = 100;

        /// <summary>
        /// 1000 mm × 1000 mm.
        /// </summary>
        private const double SquareMillimetersInSquareMeter = 1000000;

        /// <summary>
        /// 25.4 mm squared: 25.4 × 25.4 = 645.16 mm².
        /// </summary>
        private const double SquareMillimetersInSquareInch = 645.16;

        /// <summary>
        /// 304.8 mm squared: 1 ft² = 144 in² = 92 903.04 mm².
        /// </summary>
        private const double SquareMillimetersInSquareFoot = 92903.04;

        /// <summary>
        /// 914.4 mm squared: 1 yd² = 9 ft² = 836 127.36 mm².
        /// </summary>
        private const double SquareMillimetersInSquareYard = 836127.36;

        /// <summary>
        /// Represents a zero <see cref="Area"/>.
        /// </summary>
        public static readonly Area Zero;

        /// <summary>
        /// Represents one square millimeter <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareMillimeter = From(1, AreaUnit.SquareMillimeter);

        /// <summary>
        /// Represents one square centimeter <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareCentimeter = From(1, AreaUnit.SquareCentimeter);

        /// <summary>
        /// Represents one square meter <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareMeter = From(1, AreaUnit.SquareMeter);

        /// <summary>
        /// Represents one square inch <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareInch = From(1, AreaUnit.SquareInch);

        /// <summary>
        /// Represents one square foot <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareFoot = From(1, AreaUnit.SquareFoot);

        /// <summary>
        /// Represents one square yard <see cref="Area"/>.
        /// </summary>
        public static readonly Area SquareYard = From(1, AreaUnit.SquareYard);

        /// <summary>
        /// Used whenever a caller passes no symbols. Static fields initialize in textual order; the
        /// unit values above go through From, which uses only constants, so they do not depend on
        /// this field or DecimalFormat.
        /// </summary>
        private static readonly QuantityUnitSymbols DefaultSymbols = new QuantityUnitSymbols();

        /// <summary>
        /// Group 1 is the number, with optional sign, decimal separator and exponent. Group 2 is
        /// the exponent. Group 3 is all text after optional whitespace, taken as the unit symbol.
        /// Both '.' and ',' pass here; double.TryParse with the given culture decides whether the
        /// number is valid. Leading whitespace does not match.
        /// </summary>
        private static readonly Regex DecimalFormat = new Regex(@"^([-+]?\d*[.,]?\d+([eE][-+]?\d+)?)\s*(.*)$");

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> struct.
        /// </summary>
        /// <param name="squareMillimeters">A double-precision floating-point area in square millimeters.</param>
        public Area(double squareMillimeters)
            : this()
        {
            // A struct must run this() before assigning an auto-property.
            this.SquareMillimeters = squareMillimeters;
        }

        /// <summary>
        /// Gets a double-precision floating-point <see cref="Area"/> in square millimeters.
        /// </summary>
        public double SquareMillimeters
        {
            get;
            private set;
        }

        /// <summary>
        /// Compares two <see cref="Area"/> values for value equality.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the <see cref="Area"/> values are equal; otherwise false.</returns>
        public static bool operator ==(Area a, Area b)
        {
            // Plain double comparison: a NaN area is unequal to every area, itself included, and 0
            // equals -0.
            return a.SquareMillimeters == b.SquareMillimeters;
        }

        /// <summary>
        /// Compares two <see cref="Area"/> values for value inequality.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the <see cref="Area"/> values are not equal; otherwise false.</returns>
        public static bool operator !=(Area a, Area b)
        {
            return a.SquareMillimeters != b.SquareMillimeters;
        }

        /// <summary>
        /// Determines whether the first <see cref="Area"/> value is smaller than the second <seealso cref="Area"/> value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the first value is smaller; otherwise false.</returns>
        public static bool operator <(Area a, Area b)
        {
            return a.SquareMillimeters < b.SquareMillimeters;
        }

        /// <summary>
        /// Determines whether the first <see cref="Area"/> value is smaller or equal to the second <see cref="Area"/> value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the first value is smaller or equal; otherwise false.</returns>
        public static bool operator <=(Area a, Area b)
        {
            return a.SquareMillimeters <= b.SquareMillimeters;
        }

        /// <summary>
        /// Determines whether the first <see cref="Area"/> value is bigger than the second <see cref="Area"/> value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the first value is bigger; otherwise false.</returns>
        public static bool operator >(Area a, Area b)
        {
            return a.SquareMillimeters > b.SquareMillimeters;
        }

        /// <summary>
        /// Determines whether the first <see cref="Area"/> value is bigger or equal to the second <see cref="Area"/> value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>True if the first value is bigger or equal; otherwise false.</returns>
        public static bool operator >=(Area a, Area b)
        {
            return a.SquareMillimeters >= b.SquareMillimeters;
        }

        /// <summary>
        /// Adds two <see cref="Area"/> values.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>The result of the add operation.</returns>
        public static Area operator +(Area a, Area b)
        {
            return new Area(a.SquareMillimeters + b.SquareMillimeters);
        }

        /// <summary>
        /// Negates an <see cref="Area"/> value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <returns>The result of the negation operation.</returns>
        public static Area operator -(Area a)
        {
            return new Area(-a.SquareMillimeters);
        }

        /// <summary>
        /// Subtracts one <see cref="Area"/> value from another.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>The result of the subtract operation.</returns>
        public static Area operator -(Area a, Area b)
        {
            return new Area(a.SquareMillimeters - b.SquareMillimeters);
        }

        /// <summary>
        /// Multiplies an <see cref="Area"/> value with a scalar value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">A scalar value.</param>
        /// <returns>The result of the multiplication.</returns>
        public static Area operator *(Area a, double b)
        {
            return new Area(a.SquareMillimeters * b);
        }

        /// <summary>
        /// Multiplies an <see cref="Area"/> value with a scalar value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">A scalar value.</param>
        /// <returns>The result of the multiplication.</returns>
        public static Area operator *(double a, Area b)
        {
            return new Area(a * b.SquareMillimeters);
        }

        /// <summary>
        /// Divides an <see cref="Area"/> value by a scalar value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">A scalar value.</param>
        /// <returns>The result of the division.</returns>
        public static Area operator /(Area a, double b)
        {
            return new Area(a.SquareMillimeters / b);
        }

        /// <summary>
        /// Divides an <see cref="Area"/> value by another and returns a scalar value.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>The result of the division operation.</returns>
        public static double operator /(Area a, Area b)
        {
            // Dividing by a zero area gives infinity, or NaN when both are zero, as in double
            // arithmetic.
            return a.SquareMillimeters / b.SquareMillimeters;
        }

        /// <summary>
        /// Divides one <see cref="Area"/> value but another and produces the remainder.
        /// </summary>
        /// <param name="a">An <see cref="Area"/>.</param>
        /// <param name="b">An <see cref="Area"/>.</param>
        /// <returns>The remainder of the division operation.</returns>
        public static Area operator %(Area a, Area b)
        {
            // Follows double %: the sign follows a, and a zero divisor gives NaN. Example: 1000 %
            // 300 = 100 mm².
            return new Area(a.SquareMillimeters % b.SquareMillimeters);
        }

        /// <summary>
        /// Returns a new instance of the <see cref="Area"/> struct that represents the specified area.
        /// </summary>
        /// <param name="area">The area to be represented by the <see cref="Area"/> struct.</param>
        /// <param name="areaUnit">The unit of measurement in which the area is returned.</param>
        /// <returns>Returns a new instance of the <see cref="Area"/> struct.</returns>
        public static Area From(double area, AreaUnit areaUnit)
        {
            // Example: From(2.5, SquareMeter) gives 2 500 000 mm². An unrecognized unit is taken
            // as square millimeters, as in To and ToString.
            switch (areaUnit)
            {
                case AreaUnit.SquareMillimeter: return new Area(area);
                case AreaUnit.SquareCentimeter: return new Area(area * SquareMillimetersInSquareCentimeter);
                case AreaUnit.SquareMeter: return new Area(area * SquareMillimetersInSquareMeter);
                case AreaUnit.SquareInch: return new Area(area * SquareMillimetersInSquareInch);
                case AreaUnit.SquareFoot: return new Area(area * SquareMillimetersInSquareFoot);
                case AreaUnit.SquareYard: return new Area(area * SquareMillimetersInSquareYard);
                default: return new Area(area);
            }
        }

        /// <summary>
        /// Converts the string representation of an area to its <see cref="Area"/> equivalent.
        /// </summary>
        /// <param name="text">A string containing the area to convert.</param>
        /// <param name="areaUnit">The unit of measurement in which the area is returned if it's not specified as a part of the string.</param>
        /// <param name="formatProvider">An object that supplies culture-specific formatting information.</param>
        /// <param name="symbols">Symbols to use for customizing the operation. If null, then default symbols are used.</param>
        /// <returns>An area that is equivalent to the area contained in text.</returns>
        /// <exception cref="FormatException">Thrown if text is not in the correct format.</exception>
        public static Area Parse(string text, AreaUnit areaUnit = AreaUnit.SquareMillimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            Area result;
            if (TryParse(text, out result, areaUnit, formatProvider, symbols))
            {
                return result;
            }

            throw new FormatException("Could not parse the specified string.");
        }

        /// <summary>
        /// Converts the string representation of an area to its <see cref="Area"/> equivalent.
        /// </summary>
        /// <param name="text">A string containing the area to convert.</param>
        /// <param name="result">Results the parsed <see cref="Area"/>.</param>
        /// <param name="areaUnit">The unit of measurement in which the area is returned if it's not specified as a part of the string.</param>
        /// <param name="formatProvider">An object that supplies culture-specific formatting information.</param>
        /// <param name="symbols">Symbols to use for customizing the operation. If null, then default symbols are used.</param>
        /// <returns>Returns true if the parsing succeeded and the result is stored in the out parameter, otherwise false.</returns>
        public static bool TryParse(string text, out Area result, AreaUnit areaUnit = AreaUnit.SquareMillimeter, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null)
            {
                symbols = DefaultSymbols;
            }

            // The zero symbol is checked first and only when defined, so it wins even if it looks
            // like a number.
            if (text == symbols.Zero && symbols.Zero != null)
            {
                result = new Area(0);
                return true;
            }

            // Empty text means undefined. This matches ToString, so NaN round-trips.
            if (text == string.Empty)
            {
                result = new Area(double.NaN);
                return true;
            }

            // Both infinity symbols are accepted; ToString writes symbols.Infinity.
            if (text == symbols.Infinity || text == symbols.PositiveInfinity)
            {
                result = new Area(double.PositiveInfinity);
                return true;
            }

            if (text == symbols.NegativeInfinity)
            {
                result = new Area(double.NegativeInfinity);
                return true;
            }

            // Null text that matched no symbol above fails.
            if (!string.IsNullOrEmpty(text))
            {
                double amount = 0;
                var match = DecimalFormat.Match(text);
                // NumberStyles.Float allows sign, decimal point, exponent and surrounding
                // whitespace, but no thousands separators. A null provider means the current
                // culture.
                if (match.Success && double.TryParse(match.Groups[1].Value, NumberStyles.Float, formatProvider, out amount))
                {
                    // Symbols are compared exactly and case-sensitively. Example: "2.5" followed
                    // by the square-meter symbol gives 2 500 000 mm².
                    var unitSymbol = match.Groups[3].Value;
                    if (unitSymbol == symbols.SquareMillimeter)
                    {
                        result = From(amount, AreaUnit.SquareMillimeter);
                        return true;
                    }
                    else if (unitSymbol == symbols.SquareCentimeter)
                    {
                        result = From(amount, AreaUnit.SquareCentimeter);
                        return true;
                    }
                    else if (unitSymbol == symbols.SquareMeter)
                    {
                        result = From(amount, AreaUnit.SquareMeter);
                        return true;
                    }
                    else if (unitSymbol == symbols.SquareInch)
                    {
                        result = From(amount, AreaUnit.SquareInch);
                        return true;
                    }
                    else if (unitSymbol == symbols.SquareFoot)
                    {
                        result = From(amount, AreaUnit.SquareFoot);
                        return true;
                    }
                    else if (unitSymbol == symbols.SquareYard)
                    {
                        result = From(amount, AreaUnit.SquareYard);
                        return true;
                    }
                    else
                    {
                        // Any other trailing text, including none, is read in areaUnit instead of
                        // failing.
                        result = From(amount, areaUnit);
                        return true;
                    }
                }
            }

            // default(Area) is zero, not NaN.
            result = default(Area);
            return false;
        }

        /// <summary>
        /// Compares this instance of <see cref="Area"/> to an object.
        /// </summary>
        /// <param name="other">Object to compare to this instance.</param>
        /// <returns>Returns 1 if the area of this instance is bigger; 0 if the values are equal; -1 if other is bigger.</returns>
        /// <exception cref="ArgumentException">Other object is not an <see cref="Area"/>.</exception>
        public int CompareTo(object other)
        {
            // Null and other types throw ArgumentException.
            if (other is Area)
            {
                return this.CompareTo((Area)other);
            }

            throw new ArgumentException("Invalid argument type.");
        }

        /// <summary>
        /// Compares this instance of <see cref="Area"/> to another instance of <see cref="Area"/>.
        /// </summary>
        /// <param name="other">Instance to compare to this instance.</param>
        /// <returns>Returns 1 if the area of this instance is bigger; 0 if the values are equal; -1 if other is bigger.</returns>
        public int CompareTo(Area other)
        {
            // double.CompareTo orders NaN below every number and treats two NaNs as equal, unlike
            // ==, which treats NaN as unequal to itself.
            return this.SquareMillimeters.CompareTo(other.SquareMillimeters);
        }

        /// <summary>
        /// Compares this instance of <see cref="Area"/> to <see cref="object"/> for value equality.
        /// </summary>
        /// <param name="other"><see cref="object"/> to compare to this instance.</param>
        /// <returns>True if this instance is equal to obj; otherwise false.</returns>
        public override bool Equals(object other)
        {
            if (!(other is Area))
            {
                return false;
            }

            return this.Equals((Area)other);
        }

        /// <summary>
        /// Compares this instance of <see cref="Area"/> to another <see cref="Area"/> for value equality.
        /// </summary>
        /// <param name="other"><see cref="Area"/> to compare to this instance.</param>
        /// <returns>True if this instance is equal to <paramref name="other"/>; otherwise false.</returns>
        public bool Equals(Area other)
        {
            return this.SquareMillimeters == other.SquareMillimeters;
        }

        /// <summary>
        /// Returns the hash code for this instance of <see cref="Area"/>.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return this.SquareMillimeters.GetHashCode();
        }

        /// <summary>
        /// Determines whether this <see cref="Area"/> value is undefined.
        /// </summary>
        /// <returns>True if this <see cref="Area"/> is undefined; otherwise, false.</returns>
        public bool IsNaN()
        {
            return double.IsNaN(this.SquareMillimeters);
        }

        /// <summary>
        /// Determines whether this <see cref="Area"/> value is either +∞ or ‑∞.
        /// </summary>
        /// <returns>True if this <see cref="Area"/> is either +∞ or ‑∞; otherwise, false.</returns>
        public bool IsInfinity()
        {
            return double.IsInfinity(this.SquareMillimeters);
        }

        /// <summary>
        /// Determines whether this <see cref="Area"/> value is +∞.
        /// </summary>
        /// <returns>True if this <see cref="Area"/> is +∞; otherwise, false.</returns>
        public bool IsPositiveInfinity()
        {
            return double.IsPositiveInfinity(this.SquareMillimeters);
        }

        /// <summary>
        /// Determines whether this <see cref="Area"/> value is ‑∞.
        /// </summary>
        /// <returns>True if this <see cref="Area"/> is ‑∞; otherwise, false.</returns>
        public bool IsNegativeInfinity()
        {
            return double.IsNegativeInfinity(this.SquareMillimeters);
        }

        /// <summary>
        /// Returns a new <see cref="Area"/> that is rounded with the specified precision.
        /// </summary>
        /// <param name="precision">The precision of the <see cref="Area"/>.</param>
        /// <param name="roundingMode">The <see cref="RoundingMode"/> of the <see cref="Area"/>.</param>
        /// <returns>The rounded <see cref="Area"/>.</returns>
        public Area Round(Area precision, RoundingMode roundingMode)
        {
            // Number of precision steps in this area. Example: 1250 mm² at 100 mm² precision gives
            // 12.5.
            double rounded = this / precision;

            switch (roundingMode)
            {
                case RoundingMode.Nearest:
                    // Midpoints move away from zero: 12.5 becomes 13 and -12.5 becomes -13.
                    // Ceiling and Floor go toward +∞ and -∞, so -12.5 becomes -12 with Up and -13
                    // with Down.
                    rounded = Math.Round(rounded, MidpointRounding.AwayFromZero);
                    break;
                case RoundingMode.Up:
                    rounded = Math.Ceiling(rounded);
                    break;
                case RoundingMode.Down:
                    rounded = Math.Floor(rounded);
                    break;
                // An unknown mode leaves the quotient unrounded, so about the same area comes
                // back.
                default:
                    break;
            }

            // Example: 12.5 rounded to 13 gives 1300 mm² with Nearest or Up, and 12 gives 1200 mm²
            // with Down.
            return rounded * precision;
        }

        /// <summary>
        /// Gets the value of the current <see cref="Area"/> structure expressed in specified unit.
        /// </summary>
        /// <param name="areaUnit">The <see cref="AreaUnit"/> in which the area is expressed.</param>
        /// <returns>The value of the current <see cref="Area"/> expressed in specified unit.</returns>
        public double To(AreaUnit areaUnit)
        {
            // Inverse of From: 2 500 000 mm² in SquareMeter is 2.5.
            switch (areaUnit)
            {
                case AreaUnit.SquareMillimeter: return this.SquareMillimeters;
                case AreaUnit.SquareCentimeter: return this.SquareMillimeters / SquareMillimetersInSquareCentimeter;
                case AreaUnit.SquareMeter: return this.SquareMillimeters / SquareMillimetersInSquareMeter;
                case AreaUnit.SquareInch: return this.SquareMillimeters / SquareMillimetersInSquareInch;
                case AreaUnit.SquareFoot: return this.SquareMillimeters / SquareMillimetersInSquareFoot;
                case AreaUnit.SquareYard: return this.SquareMillimeters / SquareMillimetersInSquareYard;
                default: return this.SquareMillimeters;
            }
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Square millimeters, with default symbols, general format and the current culture.
            return this.ToString(AreaUnit.SquareMillimeter, null, null, null);
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation.
        /// </summary>
        /// <param name="areaUnit">An area unit.</param>
        /// <param name="format">A numeric format string.</param>
        /// <param name="formatProvider">An object that supplies culture-specific formatting information.</param>
        /// <param name="symbols">Symbols to use for customizing the operation. If null, then default symbols are used.</param>
        /// <returns>The string representation of the value of this instance, consisting of a number and unit symbol.</returns>
        public string ToString(AreaUnit areaUnit, string format = null, IFormatProvider formatProvider = null, QuantityUnitSymbols symbols = null)
        {
            if (symbols == null)
            {
                symbols = DefaultSymbols;
            }

            // Checked before the other cases. -0 also equals 0 and gets the zero symbol; when Zero
            // is null, zero is formatted as a number.
            if (this.SquareMillimeters == 0 && symbols.Zero != null)
            {
                return symbols.Zero;
            }
            else if (this.IsNaN())
            {
                // Empty text parses back to NaN.
                return string.Empty;
            }
            else if (this.IsPositiveInfinity())
            {
                return symbols.Infinity;
            }
            else if (this.IsNegativeInfinity())
            {
                return symbols.NegativeInfinity;
            }

            // A null format gives general format, and a null provider gives the current culture.
            var value = this.To(areaUnit).ToString(format, formatProvider);
            // With NoSymbols only the number is returned, so parsing it back needs the unit passed
            // as areaUnit.
            if (symbols != QuantityUnitSymbols.NoSymbols)
            {
                switch (areaUnit)
                {
                    case AreaUnit.SquareMillimeter: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareMillimeter;
                    case AreaUnit.SquareCentimeter: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareCentimeter;
                    case AreaUnit.SquareMeter: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareMeter;
                    case AreaUnit.SquareInch: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareInch;
                    case AreaUnit.SquareFoot: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareFoot;
                    case AreaUnit.SquareYard: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareYard;
                    // An unknown unit falls back to the square-millimeter symbol, matching the
                    // fallback in To.
                    default: return value + symbols.SeparatorBetweenNumberAndUnitSymbol + symbols.SquareMillimeter;
                }
            }
            else
            {
                return value;
            }
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // An empty element, or text that is only whitespace, leaves SquareMillimeters
            // unchanged.
            if (!reader.IsEmptyElement)
            {
                var value = reader.ReadString().Trim();
                if (value.Length > 0)
                {
                    // XmlConvert is culture-independent and reads INF, -INF and NaN as WriteXml
                    // writes them.
                    this.SquareMillimeters = XmlConvert.ToDouble(value);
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
            // Writes only the text content; the serializer writes the surrounding element. The
            // culture-independent form reads back the same on any locale.
            writer.WriteString(XmlConvert.ToString(this.SquareMillimeters));
        }
    }
}
