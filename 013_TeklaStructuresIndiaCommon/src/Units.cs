using System.Globalization;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Number formats of Tekla Structures.
    /// </summary>
    public static class Units
    {
        /// <summary>
        /// The number format that Tekla Structures reads in profile strings and attributes: a
        /// point as the decimal separator and no group separator, whatever the culture.
        /// </summary>
        public static NumberFormatInfo GetTsNumberFormatInfo()
        {
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            format.NumberGroupSeparator = string.Empty;
            return format;
        }
    }
}
