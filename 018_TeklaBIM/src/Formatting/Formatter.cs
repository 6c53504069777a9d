/*
 * Holds the format string and provider shared by every formatter, plus the helpers that map them
 * to and from a settings dictionary. Keys there take the form prefix, name, dot, property. Readers
 * return a default or null for a missing key. Writers add a key only when the value is set, and
 * subclasses build their own read/write pairs on ReadEnum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.BIM.Toolkit;

namespace Tekla.BIM.Formatting {
    public abstract class Formatter {
        public Formatter(string formatString, IFormatProvider formatProvider) {
            this.FormatString = formatString;
            this.FormatProvider = formatProvider;
        }

        public string FormatString { get; private set; }
        public IFormatProvider FormatProvider { get; private set; }

        internal static TEnum ReadEnum<TEnum>(string key, IDictionary<string, string> settings, TEnum defaultValue)
            where TEnum : struct {

            string value;
            TEnum result;

            // A missing key and a text that is neither a name nor a number of TEnum both give
            // defaultValue.
            if (!settings.TryGetValue(key, out value) || !Enum.TryParse(value, out result)) {
                result = defaultValue;
            }

            return result;
        }

        internal static IEnumerable<string> ReadFormatterNames(string prefix, IDictionary<string, string> settings) {
            var sequence =
                from key in settings.Keys where key.StartsWith(prefix) select new { key, start = prefix.Length } into a select new { a, end = a.key.LastIndexOf('.') } into a where a.a.start < a.end select a.a.key.Substring(a.a.start, a.end - a.a.start);

            return sequence.Distinct();
        }

        internal static string ReadFormatString(string name, IDictionary<string, string> settings) {
            return settings.GetValueOrDefault(name + ".FormatString");
        }

        internal static IFormatProvider ReadFormatProvider(string name, IDictionary<string, string> settings) {
            var s = settings.GetValueOrDefault(name + ".FormatProvider");

            // The stored text is a culture name. An unknown name makes the CultureInfo constructor
            // throw.
            return s == null ? null : new CultureInfo(s);
        }

        internal void WriteFormatString(string name, IDictionary<string, string> settings) {
            if (this.FormatString != null) {
                settings[name + ".FormatString"] = this.FormatString;
            }
        }

        internal void WriteFormatProvider(string name, IDictionary<string, string> settings) {
            if (this.FormatProvider is CultureInfo) {
                // Only CultureInfo providers are saved, as their culture name. Other providers are
                // not written and read back as null.
                settings[name + ".FormatProvider"] = this.FormatProvider.ToString();
            }
        }

        internal string SubstituteDecimalSeparator(string text) {
            // A null or non-culture provider falls back to the current culture. Text must not be
            // null.
            var cultureInfo = this.FormatProvider as CultureInfo ?? CultureInfo.CurrentCulture;

            switch (cultureInfo.NumberFormat.NumberDecimalSeparator) {
                case ".":
                    // Under a dot culture, "1,5" becomes "1.5".
                    return text.Replace(',', '.');

                case ",":
                    return text.Replace('.', ',');

                default:
                    return text;
            }
        }
    }
}
