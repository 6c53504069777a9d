using System;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Comparisons of model values within a tolerance.
    /// </summary>
    public static class Compare
    {
        /// <summary>
        /// Tolerance of IsEqual, in model units (mm).
        /// </summary>
        public const double Tolerance = 0.001;

        /// <summary>
        /// True when the values differ by less than the tolerance.
        /// </summary>
        public static bool IsEqual(double value1, double value2)
        {
            return Math.Abs(value1 - value2) < Tolerance;
        }
    }
}
