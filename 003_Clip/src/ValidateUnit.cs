using System.Globalization;

namespace Clip
{
    class ValidateUnit
    {
        /// <summary>
        /// True when the text is a number (in the user's culture); the number is then given back.
        /// </summary>
        public static bool CheckDouble(string text, ref double value)
        {
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return false;
            value = number;
            return true;
        }
    }
}
