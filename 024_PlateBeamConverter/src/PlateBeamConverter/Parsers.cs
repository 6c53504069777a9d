namespace PlateBeamConverter
{
    using System;
    using System.Linq;
    using System.Globalization;

    /// <summary>
    /// Static culture invariant parsing classes for Numbers 
    /// </summary>
    public static class Parsers
    {
        private const String DecimalSeparator = ".";

        private const double Epsilon = 0.001;

        private const String GroupSeparator = ",";

        /// <summary>
        /// Different formatting rules in order to make sure parsing works no matter what is the version of the windows OS
        /// </summary>
        private static readonly NumberFormatInfo TeklaNumberFormat;

        static Parsers()
        {
            // A fixed "." decimal separator and "," group separator make "1,234.5" parse as 1234.5
            // under every regional setting. All other fields keep NumberFormatInfo's invariant
            // defaults.
            TeklaNumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = DecimalSeparator,
                NumberGroupSeparator = GroupSeparator,
            };

            TeklaNumberFormat.NumberDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.NumberGroupSeparator = GroupSeparator;
            TeklaNumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.CurrencyGroupSeparator = GroupSeparator;
            TeklaNumberFormat.PercentDecimalSeparator = DecimalSeparator;
            TeklaNumberFormat.PercentGroupSeparator = GroupSeparator;
        }
        /// <summary>
        /// Converts a alpha-numeric string to an double number
        /// </summary>
        /// <param name="text">The value in string</param>
        /// <returns></returns>
        public static double ParseDouble(String text)
        {
            // With a default of 0, a failed parse cannot be told apart from the text "0".
            return ParseDouble(text, 0);
        }

        /// <summary>
        /// Converts an alpha-numeric string to a double number
        /// </summary>
        /// <param name="text">The value in string</param>
        /// <param name="def"> default value of double number</param>
        /// <returns></returns>
        private static double ParseDouble(String text, double def)
        {
            // Any failure returns def instead of throwing: null, empty, non-numeric or
            // out-of-range text. For example, "abc" gives 0.
            try
            {
                // Convert the value from string
                var retVal = double.Parse(text, TeklaNumberFormat);
                return retVal;
            }
            catch
            {
                return def;
            }
        }
        /// <summary>
        /// Converts an alpha-numeric string to an int (numeric) number
        /// </summary>
        /// <param name="text">The value in string</param>
        /// <returns></returns>
        public static int ParseInt(String text)
        {
            return ParseInt(text, 0);
        }

        /// <summary>
        /// Converts an alpha-numeric string to an int (numeric) number
        /// </summary>
        /// <param name="text">The value in string</param>
        /// <param name="def">default value of an int number</param>
        /// <returns></returns>
        private static int ParseInt(String text, int def)
        {
            // int.Parse accepts neither group nor decimal separators by default, so both "1,234"
            // and "12.0" return def. "2147483648" overflows and also returns def.
            try
            {
                // Convert the value from string
                var retVal = int.Parse(text, TeklaNumberFormat);
                return retVal;
            }
            catch
            {
                return def;
            }
        }
    }
}
