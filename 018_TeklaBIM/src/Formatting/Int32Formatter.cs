/*
 * Formats and parses int values and saves named configurations under the "Int32Formatter." prefix.
 * Missing keys are read from Default, and only set or differing values are written. Unlike the
 * double and quantity formatters, parsing passes the text unchanged, without decimal separator
 * substitution.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting {
    public sealed class Int32Formatter : NumberFormatter<int> {
        public static readonly string NamePrefix = "Int32Formatter.";
        public static readonly Int32Formatter Default = new Int32Formatter();

        /// <summary>
        /// NumberStyles.Integer allows surrounding white space and a leading sign but no thousands
        /// separators, so "1,000" fails by default.
        /// </summary>
        public Int32Formatter()
            : this(NumberStyles.Integer, null, null) { }

        public Int32Formatter(NumberStyles numberStyle, string formatString, IFormatProvider formatProvider)
            : base(numberStyle, formatString, formatProvider) { }

        public static IDictionary<string, Int32Formatter> ReadSettings(IDictionary<string, string> settings) {
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            var sequence =
                from name in ReadFormatterNames(NamePrefix, settings)
                select new { name, prefixedName = NamePrefix + name } into a
                select new {
                    a.name,
                    formatter = new Int32Formatter(
                        ReadNumberStyle(a.prefixedName, settings, Default.NumberStyle),
                        ReadFormatString(a.prefixedName, settings),
                        ReadFormatProvider(a.prefixedName, settings)
                    )
                };

            return sequence.ToDictionary(e => e.name, e => e.formatter);
        }

        public static void WriteSettings(IDictionary<string, Int32Formatter> formatters, IDictionary<string, string> settings) {
            if (formatters == null) {
                throw new ArgumentNullException("formatters");
            }

            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            // A formatter equal to Default writes no keys, so its name is not found again by
            // ReadSettings.
            formatters.ForEach((name, formatter) => {
                var prefixedName = NamePrefix + name;

                formatter.WriteFormatString(prefixedName, settings);
                formatter.WriteFormatProvider(prefixedName, settings);
                formatter.WriteNumberStyle(prefixedName, settings, Default.NumberStyle);
            });
        }

        public override string ToString(int value) {
            // A null FormatString gives the general "G" format.
            return value.ToString(this.FormatString, this.FormatProvider);
        }

        public override bool TryParse(string text, out int value) {
            // Null text becomes empty, which fails to parse and returns false with value zero.
            return Int32.TryParse(text ?? String.Empty, this.NumberStyle, this.FormatProvider, out value);
        }
    }
}
