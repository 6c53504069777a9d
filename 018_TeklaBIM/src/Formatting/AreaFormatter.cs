/*
 * Converts Area values to and from text and stores named AreaFormatter configurations in a flat
 * string dictionary under the "AreaFormatter." prefix. ReadSettings finds each name among the keys
 * and rebuilds a formatter from them, using Default's values where a key is missing or unreadable.
 * WriteSettings does the reverse and writes a key only when its value is set or differs from
 * Default. Formatting passes FormatUnit, while parsing passes Unit after normalizing the decimal
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.BIM.Quantities;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting {
    public sealed class AreaFormatter : QuantityFormatter<Area, AreaUnit> {
        public static readonly string NamePrefix = "AreaFormatter.";
        /// <summary>
        /// Source of the fallback values for reading and writing: square millimeters for both
        /// units, and no format string, provider or symbols.
        /// </summary>
        public static readonly AreaFormatter Default = new AreaFormatter();

        public AreaFormatter()
            : this(AreaUnit.SquareMillimeter, null, null, null) { }

        public AreaFormatter(AreaUnit unit, string formatString, IFormatProvider formatProvider, QuantityUnitSymbols symbols)
            : base(unit, formatString, formatProvider, symbols) { }

        public AreaFormatter(AreaUnit unit, AreaUnit formatUnit, string formatString, IFormatProvider formatProvider, QuantityUnitSymbols symbols)
            : base(unit, formatUnit, formatString, formatProvider, symbols) { }

        public static IDictionary<string, AreaFormatter> ReadSettings(IDictionary<string, string> settings) {
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            // For the key "AreaFormatter.Plan.Unit" the name is "Plan", and "AreaFormatter.Plan"
            // is the root of every key read for it. Names arrive distinct, so ToDictionary meets
            // no duplicate key.
            var sequence =
                from name in ReadFormatterNames(NamePrefix, settings)
                select new { name, prefixedName = NamePrefix + name } into a
                select new {
                    a.name,
                    formatter = new AreaFormatter(
                        ReadUnit(a.prefixedName, settings, Default.Unit),
                        ReadFormatUnit(a.prefixedName, settings, Default.FormatUnit),
                        ReadFormatString(a.prefixedName, settings),
                        ReadFormatProvider(a.prefixedName, settings),
                        ReadSymbols(a.prefixedName, settings)
                    )
                };

            return sequence.ToDictionary(e => e.name, e => e.formatter);
        }

        public static void WriteSettings(IDictionary<string, AreaFormatter> formatters, IDictionary<string, string> settings) {
            if (formatters == null) {
                throw new ArgumentNullException("formatters");
            }

            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            // A formatter equal to Default in every value writes no key, so a later ReadSettings
            // will not list its name.
            formatters.ForEach((name, formatter) => {
                var prefixedName = NamePrefix + name;

                formatter.WriteFormatString(prefixedName, settings);
                formatter.WriteFormatProvider(prefixedName, settings);
                formatter.WriteUnit(prefixedName, settings, Default.Unit);
                formatter.WriteFormatUnit(prefixedName, settings, Default.FormatUnit);
                formatter.WriteSymbols(prefixedName, settings);
            });
        }

        public override string ToString(Area value) {
            return value.ToString(this.FormatUnit, this.FormatString, this.FormatProvider, this.Symbols);
        }

        public override bool TryParse(string text, out Area value) {
            // Null text is read as empty. Commas or dots are first turned into the culture's
            // decimal separator, so "12.5" becomes "12,5" under a comma culture.
            return Area.TryParse(this.SubstituteDecimalSeparator(text ?? String.Empty), out value, this.Unit, this.FormatProvider, this.Symbols);
        }
    }
}
