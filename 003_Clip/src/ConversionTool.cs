using System;
using System.Globalization;

namespace ConversionTool
{
    /// <summary>
    /// Converts lengths between millimetres and the units the user types: feet and inches when
    /// imperial, millimetres otherwise.
    /// </summary>
    public class UnitConverter
    {
        private bool _imperial;

        public UnitConverter(bool imperial)
        {
            _imperial = imperial;
        }

        /// <summary>
        /// Imperial text is feet and inches to the nearest 1/16 inch, e.g. 3000 mm gives 9'-10 1/8".
        /// </summary>
        public bool TryConvertFromMmToCurrentUnits(double mm, out string text)
        {
            if (!_imperial)
            {
                text = mm.ToString(CultureInfo.CurrentCulture);
                return true;
            }
            long sixteenths = (long)Math.Round(Math.Abs(mm) / 25.4 * 16);
            long numerator = sixteenths % 16;
            long denominator = 16;
            while (numerator > 0 && numerator % 2 == 0)
            {
                numerator /= 2;
                denominator /= 2;
            }
            text = (mm < 0 ? "-" : "") + sixteenths / 192 + "'-" + sixteenths % 192 / 16
                + (numerator > 0 ? " " + numerator + "/" + denominator : "") + "\"";
            return true;
        }

        /// <summary>
        /// Imperial text is a length: feet before ', then inches with an optional fraction ("9'-10 1/8"",
        /// "9'", "10 1/2"); a number without marks is inches. A '-' separates feet from inches, as
        /// in 9'-10". Text that is no length throws FormatException.
        /// </summary>
        public double ConvertFromCurrentUnitsToMm(string text)
        {
            if (!_imperial)
                return double.Parse(text, CultureInfo.CurrentCulture);
            string inchText = text.Replace('-', ' ').Replace('"', ' ');
            double feet = 0;
            int feetMark = inchText.IndexOf('\'');
            if (feetMark >= 0)
            {
                feet = double.Parse(inchText.Substring(0, feetMark), CultureInfo.CurrentCulture);
                inchText = inchText.Substring(feetMark + 1);
            }
            double inches = 0;
            foreach (string part in inchText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fraction = part.Split('/');
                inches += fraction.Length == 2
                    ? double.Parse(fraction[0], CultureInfo.CurrentCulture) / double.Parse(fraction[1], CultureInfo.CurrentCulture)
                    : double.Parse(part, CultureInfo.CurrentCulture);
            }
            return (feet * 12 + inches) * 25.4;
        }
    }
}
