/*
 * Formats and parses DateTime values with an optional format string, a format provider and
 * DateTimeStyles. It saves named configurations under the "DateTimeFormatter." prefix in a string
 * dictionary. ReadSettings rebuilds each named formatter from its keys and falls back to Default's
 * values where a key is missing or unreadable. WriteSettings writes only the values that are set
 * or that differ from Default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting {
    public sealed class DateTimeFormatter : Formatter<DateTime> {
        public static readonly string NamePrefix = "DateTimeFormatter.";
        /// <summary>
        /// Source of the fallback values: DateTimeStyles.None and no format string or provider.
        /// </summary>
        public static readonly DateTimeFormatter Default = new DateTimeFormatter();

        public DateTimeFormatter()
            : this(DateTimeStyles.None, null, null) { }

        public DateTimeFormatter(DateTimeStyles dateTimeStyle, string formatString, IFormatProvider formatProvider)
            : base(formatString, formatProvider) {
            this.DateTimeStyle = dateTimeStyle;
        }

        public DateTimeStyles DateTimeStyle { get; private set; }

        public static IDictionary<string, DateTimeFormatter> ReadSettings(IDictionary<string, string> settings) {
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            var sequence =
                from name in ReadFormatterNames(NamePrefix, settings)
                select new { name, prefixedName = NamePrefix + name } into a
                select new {
                    a.name,
                    formatter = new DateTimeFormatter(
                        ReadDateTimeStyle(a.prefixedName, settings, Default.DateTimeStyle),
                        ReadFormatString(a.prefixedName, settings),
                        ReadFormatProvider(a.prefixedName, settings)
                    )
                };

            return sequence.ToDictionary(e => e.name, e => e.formatter);
        }

        public static void WriteSettings(IDictionary<string, DateTimeFormatter> formatters, IDictionary<string, string> settings) {
            if (formatters == null) {
                throw new ArgumentNullException("formatters");
            }

            if (settings == null) {
                throw new ArgumentNullException("settings");
            }

            // A formatter equal to Default writes nothing here, so its name will not be found
            // again by ReadSettings.
            formatters.ForEach((name, formatter) => {
                var prefixedName = NamePrefix + name;

                formatter.WriteFormatString(prefixedName, settings);
                formatter.WriteFormatProvider(prefixedName, settings);
                formatter.WriteDateTimeStyle(prefixedName, settings);
            });
        }

        /// <summary>
        /// With a null FormatString this gives the general "G" pattern of the provider, or of the
        /// current culture when the provider is null.
        /// </summary>
        public override string ToString(DateTime value) {
            return value.ToString(this.FormatString, this.FormatProvider);
        }

        /// <summary>
        /// Without a format string, any date form the culture accepts is parsed. With one, the text
        /// must match that exact pattern, so the same FormatString governs both output and input.
        /// </summary>
        public override bool TryParse(string text, out DateTime value) {
            if (this.FormatString == null) {
                return DateTime.TryParse(text ?? String.Empty, this.FormatProvider, this.DateTimeStyle, out value);
            }

            return DateTime.TryParseExact(text ?? String.Empty, this.FormatString, this.FormatProvider, this.DateTimeStyle, out value);
        }

        internal static DateTimeStyles ReadDateTimeStyle(string name, IDictionary<string, string> settings, DateTimeStyles defaultValue) {
            // A stored value such as "AllowWhiteSpaces, AdjustToUniversal" is parsed back as a
            // flag combination. Missing or unknown text yields the default.
            return ReadEnum(name + ".DateTimeStyle", settings, defaultValue);
        }

        /// <summary>
        /// Unlike the number and unit writers, this compares against Default directly rather than
        /// taking the default as a parameter.
        /// </summary>
        internal void WriteDateTimeStyle(string name, IDictionary<string, string> settings) {
            if (this.DateTimeStyle != Default.DateTimeStyle) {
                settings[name + ".DateTimeStyle"] = this.DateTimeStyle.ToString();
            }
        }
    }
}
