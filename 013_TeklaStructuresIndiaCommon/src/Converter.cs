using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Class to achieve all types of conversion
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Converts an ArrayList to a strongly typed List 
        /// </summary>
        /// <typeparam name="T">Type of object contained in the variable</typeparam>
        /// <param name="data">Input array list</param>
        /// <returns>Strongly typed generic list</returns>
        public static List<T> ToList<T>(ArrayList data)
        {
            // Throws InvalidCastException if any element is not a T; capacity is preset to the
            // source count.
            List<T> converted = new List<T>(data.Count);
            converted.AddRange(data.Cast<T>());
            return converted;
        }

        /// <summary>
        /// Returns rounded off value based on the input Indicator
        /// </summary>
        /// <param name="input">Value to be rounded off</param>
        /// <param name="roundupVal">Indicator for the rounding up </param>
        /// <returns>Rounded off value</returns>
        public static double Roundup(double input, double roundupVal)
        {
            // Rounds the magnitude up to the next multiple of roundupVal and keeps the sign:
            // Roundup(12, 5) = 15, Roundup(-12, 5) = -15, Roundup(0, 5) = 0. A zero roundupVal
            // gives NaN.
            double roundedVal = (Math.Sign(input) * (Math.Ceiling((Math.Abs(input) / roundupVal)) * roundupVal));
            return roundedVal;
        }

        public static bool PrepareDeleteList(string inputString, out List<int> locations)
        {
            locations = new List<int>();
            // Empty input gives an empty list; null is not caught here and reaches Regex.Matches,
            // which throws.
            if (inputString == string.Empty)
                return true;
            // Splits the input into runs of capitals, lower case letters and digits/dots, and
            // keeps only runs that parse as int. "1,3 a12" gives 1, 3, 12; "2.5" gives nothing;
            // "-4" gives 4.
            const string regExPattern = "([A-Z]+)|([a-z]+)|([0-9.]+)";
            MatchCollection matches = Regex.Matches(inputString, regExPattern);
            if (matches.Count > 0)
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    string temp = matches[i].ToString();
                    int value;
                    if (int.TryParse(temp, out value))
                        locations.Add(int.Parse(temp));
                }
            }
            return true;
        } //end PrepareDeleteList
    }
}
