/*
 * Splits one line of separated text into fields; double-quoted fields may contain the separator.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace BravoLia.TsIsmCore.Util
{
    public static class TextUtils
    {

        public static List<string> SplitSeparatedValues(string input, char separator)
        {
            var values = new List<string>();

            var escapedSeparator = Regex.Escape(separator.ToString());
            var pattern = new Regex("(?:^|" + escapedSeparator + ")(\"(?:[^\"]+|\"\")*\"|[^" + escapedSeparator + "]*)", RegexOptions.Compiled);

            foreach (Match match in pattern.Matches(input))
            {
                // Each match begins at the line start or at a separator, which is trimmed while
                // quotes are kept: a,"b,c", with ',' gives a, "b,c" and an empty last field.
                values.Add(match.Value.TrimStart(separator));
            }

            return values;
        }

    }
}
