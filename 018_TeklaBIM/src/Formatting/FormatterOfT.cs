/*
 * Adds the typed pair each concrete formatter implements: ToString writes text, and TryParse
 * reports success as a bool.
 */
using System;

namespace Tekla.BIM.Formatting {
    public abstract class Formatter<T> : Formatter {
        public Formatter(string formatString, IFormatProvider formatProvider) : base(formatString, formatProvider) { }

        public abstract string ToString(T value);
        public abstract bool TryParse(string text, out T value);
    }
}
