using System;
using System.Linq;
using System.Globalization;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Parsers from,to double,string,int
    /// </summary>
    public class Parsers
    {
        /// <summary>
        /// Fixed separators make parsing independent of the current culture: "1.3" gives 1.3 even
        /// where the system uses a decimal comma.
        /// </summary>
        private const String DecimalSeparator = ".";
        private const String GroupSeparator = ",";

        /// <summary>
        /// NumberFormat that is always double :"1.3" == ParseDouble("1.3")
        /// </summary>
        private static readonly NumberFormatInfo TeklaNumberFormat = new NumberFormatInfo()
        {
            NumberDecimalSeparator = DecimalSeparator,
            NumberGroupSeparator = GroupSeparator
        };

        /// <summary>
        /// The object initializer already sets the number separators. The currency and percent ones
        /// are set here as well, so those styles read the same way.
        /// </summary>
        static Parsers()
        {
            TeklaNumberFormat.NumberDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.NumberGroupSeparator = GroupSeparator;
            TeklaNumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.CurrencyGroupSeparator = GroupSeparator;
            TeklaNumberFormat.PercentDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.PercentGroupSeparator = GroupSeparator;
        }

        /// <summary>
        /// Parse string to double using 0 as default
        /// </summary>
        /// <param name="text">String to self.parse.</param>
        /// <returns>Double.</returns>
        public static double ParseDouble(string text)
        {
            return ParseDouble(text, 0.0);
        }


        /// <summary>
        /// Parse string to double using a given default
        /// </summary>
        /// <param name="text">String to self.parse.</param>
        /// <param name="def">Default.</param>
        /// <returns>Double.</returns>
        public static double ParseDouble(string text, double def)
        {
            // Any failure, including null, text such as "abc" or an out-of-range value, returns
            // def instead of throwing. With the default number style, "1,234.5" parses as 1234.5.
            try
            {
                double result = Double.Parse(text, TeklaNumberFormat);
                return result;
            }
            catch
            {
                return def;
            }
        }

        /// <summary>
        /// Parse string to int using 0 as default
        /// </summary>
        /// <param name="text">String to self.parse.</param>
        /// <returns>Int.</returns>
        public static int ParseInt(string text)
        {
            return ParseInt(text, 0);
        }

        /// <summary>
        /// Parse string to int using a given default
        /// </summary>
        /// <param name="text">String to self.parse.</param>
        /// <param name="def">Default.</param>
        /// <returns>Int.</returns>
        public static int ParseInt(string text, int def)
        {
            try
            {
                // Int32.Parse accepts no group or decimal separator by default, so "1,234" and
                // "1.5" both return def.
                return Int32.Parse(text, TeklaNumberFormat);

            }

            catch
            {
                return def;
            }
        }

    }
}
