/*
 * Adds the NumberStyles used when parsing numbers, kept under a ".NumberStyle" key. It is read
 * through ReadEnum with a fallback and written only when it differs from the default passed in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Tekla.BIM.Formatting {
    public abstract class NumberFormatter<TNumber> : Formatter<TNumber> {
        public NumberFormatter(NumberStyles numberStyle, string formatString, IFormatProvider formatProvider)
            : base(formatString, formatProvider) {
            this.NumberStyle = numberStyle;
        }

        public NumberStyles NumberStyle { get; private set; }

        internal static NumberStyles ReadNumberStyle(string name, IDictionary<string, string> settings, NumberStyles defaultValue) {
            return ReadEnum(name + ".NumberStyle", settings, defaultValue);
        }

        internal void WriteNumberStyle(string name, IDictionary<string, string> settings, NumberStyles defaultValue) {
            if (this.NumberStyle != defaultValue) {
                // Flag values are written as comma-separated names, which ReadEnum parses back
                // into the same combination.
                settings[name + ".NumberStyle"] = this.NumberStyle.ToString();
            }
        }
    }
}
