/*
 * Base for formatters of unit-bearing quantities. It keeps Unit, which subclasses pass when
 * parsing, FormatUnit, which they pass when formatting, and optional QuantityUnitSymbols. These
 * map to settings keys ending in ".Unit", ".FormatUnit" and ".Symbols". Units go through ReadEnum
 * and are written only when unlike the default given. Symbols are stored as one string of fields
 * joined by '|', in a fixed order that ReadSymbols and WriteSymbols must keep identical.
 */
using System;
using System.Collections.Generic;
using Tekla.BIM.Quantities;

namespace Tekla.BIM.Formatting {
    public abstract class QuantityFormatter<TQuantity, TQuantityUnit> : Formatter<TQuantity>
        where TQuantityUnit : struct {
        
        public QuantityFormatter(TQuantityUnit unit, string formatString, IFormatProvider formatProvider, QuantityUnitSymbols symbols)
            : base(formatString, formatProvider) {
            this.Unit = unit;
            // This constructor uses one unit for both parsing and formatting.
            this.FormatUnit = unit;
            // Null symbols mean none were given, and WriteSymbols then writes nothing.
            this.Symbols = symbols;
        }

        public QuantityFormatter(TQuantityUnit unit, TQuantityUnit formatUnit, string formatString, IFormatProvider formatProvider, QuantityUnitSymbols symbols)
            : base(formatString, formatProvider) {
            this.Unit = unit;
            this.FormatUnit = formatUnit;
            this.Symbols = symbols;
        }

        public TQuantityUnit Unit { get; private set; }
        public TQuantityUnit FormatUnit { get; private set; }
        public QuantityUnitSymbols Symbols { get; private set; }

        internal static TQuantityUnit ReadUnit(string name, IDictionary<string, string> settings, TQuantityUnit defaultValue) {
            return ReadEnum(name + ".Unit", settings, defaultValue);
        }

        internal static TQuantityUnit ReadFormatUnit(string name, IDictionary<string, string> settings, TQuantityUnit defaultValue) {
            return ReadEnum(name + ".FormatUnit", settings, defaultValue);
        }

        internal static QuantityUnitSymbols ReadSymbols(string name, IDictionary<string, string> settings) {

            string symbolsText;

            // There are three outcomes: no key gives null, empty text gives the shared NoSymbols
            // instance, and any other text is split into fields.
            if (settings.TryGetValue(name + ".Symbols", out symbolsText)) {
                if (symbolsText == String.Empty) {
                    return QuantityUnitSymbols.NoSymbols;
                }

                var i = 0;
                var s = symbolsText.Split('|');
                var symbols = new QuantityUnitSymbols();

                // The first 28 fields, from the number-unit separator through ShortTon, are
                // required. A shorter list throws IndexOutOfRangeException.
                symbols.SeparatorBetweenNumberAndUnitSymbol = s[i++];
                symbols.Infinity = s[i++];
                symbols.PositiveInfinity = s[i++];
                symbols.NegativeInfinity = s[i++];
                symbols.Millimeter = s[i++];
                symbols.Centimeter = s[i++];
                symbols.Meter = s[i++];
                symbols.Inch = s[i++];
                symbols.Foot = s[i++];
                symbols.Yard = s[i++];
                symbols.SquareMillimeter = s[i++];
                symbols.SquareCentimeter = s[i++];
                symbols.SquareMeter = s[i++];
                symbols.SquareInch = s[i++];
                symbols.SquareFoot = s[i++];
                symbols.SquareYard = s[i++];
                symbols.CubicMillimeter = s[i++];
                symbols.CubicCentimeter = s[i++];
                symbols.CubicMeter = s[i++];
                symbols.CubicInch = s[i++];
                symbols.CubicFoot = s[i++];
                symbols.CubicYard = s[i++];
                symbols.Liter = s[i++];
                symbols.Gallon = s[i++];
                symbols.Kilogram = s[i++];
                symbols.Tonne = s[i++];
                symbols.Pound = s[i++];
                symbols.ShortTon = s[i++];

                // The last four fields are optional and read only while present. Any one left out
                // keeps the value a new QuantityUnitSymbols has.
                if (s.Length > i) {
                    symbols.SeparatorBetweenFeetAndInches = s[i++];
                }

                if (s.Length > i) {
                    symbols.SeparatorBetweenInchesAndFractions = s[i++];
                }

                if (s.Length > i) {
                    InchSymbolPlacement placement;

                    // Text that is not an InchSymbolPlacement is ignored without error, but it
                    // still uses up its field, so Zero is read from the next one.
                    if (Enum.TryParse<InchSymbolPlacement>(s[i++], out placement)) {
                        symbols.InchSymbolPlacement = placement;
                    }
                }

                if (s.Length > i) {
                    symbols.Zero = s[i++];
                }

                return symbols;
            }

            return null;
        }

        internal void WriteUnit(string name, IDictionary<string, string> settings, TQuantityUnit defaultValue) {
            // Equals is used because == is not defined for an unconstrained generic struct type.
            if (!this.Unit.Equals(defaultValue)) {
                settings[name + ".Unit"] = this.Unit.ToString();
            }
        }

        internal void WriteFormatUnit(string name, IDictionary<string, string> settings, TQuantityUnit defaultValue) {
            if (!this.FormatUnit.Equals(defaultValue)) {
                settings[name + ".FormatUnit"] = this.FormatUnit.ToString();
            }
        }

        internal void WriteSymbols(string name, IDictionary<string, string> settings) {
            if (this.Symbols != null) {
                // Only the exact NoSymbols instance is stored as empty text. Any other instance is
                // stored field by field, even if its values match.
                if (ReferenceEquals(this.Symbols, QuantityUnitSymbols.NoSymbols)) {
                    settings[name + ".Symbols"] = String.Empty;
                }
                else {
                    // This order must match ReadSymbols field for field: 28 unit fields, two
                    // separators, then the placement name, 31 fields in all. Null values are
                    // joined as empty text and come back as empty strings.
                    var symbolList = new List<string>() {
                    this.Symbols.SeparatorBetweenNumberAndUnitSymbol,
                    this.Symbols.Infinity,
                    this.Symbols.PositiveInfinity,
                    this.Symbols.NegativeInfinity,
                    this.Symbols.Millimeter,
                    this.Symbols.Centimeter,
                    this.Symbols.Meter,
                    this.Symbols.Inch,
                    this.Symbols.Foot,
                    this.Symbols.Yard,
                    this.Symbols.SquareMillimeter,
                    this.Symbols.SquareCentimeter,
                    this.Symbols.SquareMeter,
                    this.Symbols.SquareInch,
                    this.Symbols.SquareFoot,
                    this.Symbols.SquareYard,
                    this.Symbols.CubicMillimeter,
                    this.Symbols.CubicCentimeter,
                    this.Symbols.CubicMeter,
                    this.Symbols.CubicInch,
                    this.Symbols.CubicFoot,
                    this.Symbols.CubicYard,
                    this.Symbols.Liter,
                    this.Symbols.Gallon,
                    this.Symbols.Kilogram,
                    this.Symbols.Tonne,
                    this.Symbols.Pound,
                    this.Symbols.ShortTon,
                    this.Symbols.SeparatorBetweenFeetAndInches,
                    this.Symbols.SeparatorBetweenInchesAndFractions,
                    this.Symbols.InchSymbolPlacement.ToString(),
                };

                    // Zero is appended only when set. When it is null the field is absent, and
                    // ReadSymbols leaves it at its default.
                    if (this.Symbols.Zero != null) {
                        symbolList.Add(this.Symbols.Zero);
                    }

                    settings[name + ".Symbols"] = String.Join("|", symbolList);
                }
            }
        }
    }
}
