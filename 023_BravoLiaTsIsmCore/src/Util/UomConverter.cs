/*
 * Fixed multipliers convert values between Tekla and ISM units, and force values pass through
 * unchanged.
 */
using System.Linq;

namespace BravoLia.TsIsmCore.Util
{
    /// <summary>
    /// This class manages all conversion from Tekla unit to ISM unit 
    /// </summary>
    public class UomConverter
    {
        public const bool LeftToRight = true;
        public const bool RightToLeft = !LeftToRight;

        /// <summary>
        /// A Tekla distance times 0.001 gives the ISM value, so 2500 becomes 2.5.
        /// </summary>
        public static double DistanceConversionFactorFromTeklaToIsm { get { return 1.0 / 1000; } }
        /// <summary>
        /// The reciprocal keeps both directions consistent, giving 1000.
        /// </summary>
        public static double DistanceConversionFactorFromIsmToTekla { get { return 1 / DistanceConversionFactorFromTeklaToIsm; } }

        public static double ForceConversionFactorFromTeklaToIsm { get { return 1; } }
        public static double ForceConversionFactorFromIsmToTekla { get { return 1; } }

        public static double Pascal_NewtonOnSquareMillimeter(double value, bool versus = LeftToRight)
        {
            // By default (LeftToRight), pascals become newtons per square millimetre, so 2,000,000
            // gives 2; RightToLeft multiplies instead.
            if (versus == RightToLeft)
            {
                return (value * 1000000);
            }
            else
            {
                return (value / 1000000);
            }
        }


    }
}
