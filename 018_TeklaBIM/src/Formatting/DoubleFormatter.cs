/*
 * Formats and parses double values and saves named configurations under the "DoubleFormatter."
 * prefix. It follows the same pattern as the other formatters: missing keys fall back to Default,
 * and only set or differing values are written. Parsing first normalizes the decimal separator.
 * Under a culture whose separator is a dot, "2,5" and "2.5" both parse as two and a half.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting {
    public sealed class DoubleFormatter : NumberFormatter<double> {
        public static readonly string NamePrefix = "DoubleFormatter.";
        public static readonly DoubleFormatter Default = new DoubleFormatter();

        /// <summary>
        /// These flags are NumberStyles.Float plus AllowThousands, the style Double.TryParse uses
        /// when none is given.
        /// </summary>
        public DoubleFormatter()
            : this(
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
                null,
                null
            ) { }

        public DoubleFormatter(NumberStyles numberStyle, string formatString, IFormatProvider formatProvider) : base(numberStyle, formatString, formatProvider) { }

        public static IDictionary<string, DoubleFormatter> ReadSettings(IDictionary<string, string> settings) {
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            var sequence =
                from name in ReadFormatterNames(NamePrefix, settings)
                select new { name, prefixedName = NamePrefix + name } into a
                select new {
                    a.name,
                    formatter = new DoubleFormatter(
                        ReadNumberStyle(a.prefixedName, settings, Default.NumberStyle),
                        ReadFormatString(a.prefixedName, settings),
                        ReadFormatProvider(a.prefixedName, settings)
                    )
                };

            return sequence.ToDictionary(e => e.name, e => e.formatter);
        }

        public static void WriteSettings(IDictionary<string, DoubleFormatter> formatters, IDictionary<string, string> settings) {
            if (formatters == null) {
                throw new ArgumentNullException("formatters");
            }

            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            // A formatter equal to Default writes no key, so ReadSettings will not list its name
            // afterwards.
            formatters.ForEach((name, formatter) => {
                var prefixedName = NamePrefix + name;

                formatter.WriteFormatString(prefixedName, settings);
                formatter.WriteFormatProvider(prefixedName, settings);
                // The style is written only when it differs from Default's, so the default flag
                // set never appears in settings.
                formatter.WriteNumberStyle(prefixedName, settings, Default.NumberStyle);
            });
        }

        public override string ToString(double value) {
            // A null FormatString gives the general "G" format.
            return value.ToString(this.FormatString, this.FormatProvider);
        }

        public override bool TryParse(string text, out double value) {
            return Double.TryParse(this.SubstituteDecimalSeparator(text ?? String.Empty), this.NumberStyle, this.FormatProvider, out value);
        }
    }
}
