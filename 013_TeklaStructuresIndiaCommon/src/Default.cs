namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Class to check default values of the controls used in the UI
    /// </summary>
    public static class Default
    {
        /// <summary>
        /// Checking default value for double properties.
        /// </summary>
        /// <param name="value">Value to be checked.</param>
        /// <returns>Is Default?</returns>
        public static bool IsDefaultValue(double value)
        {
            // Exact comparison works because int.MinValue is exactly representable as a double.
            if (value == Constants.DOUBLE_DEFAULT)
                return true;
            return false;
        }

        /// <summary>
        /// Checking default value for string properties.
        /// </summary>
        /// <param name="value">Value to be checked.</param>
        /// <returns>Is Default?</returns>
        public static bool IsDefaultValue(string value)
        {
            // Only the empty string counts as default; null returns false.
            if (value == "")
                return true;
            return false;
        }

        /// <summary>
        /// Checking default value for Int properties.
        /// </summary>
        /// <param name="value">Value to be checked.</param>
        /// <returns>Is Default?</returns>
        public static bool IsDefaultValue(int value)
        {
            // Constants.INT_DEFAULT is int.MinValue.
            if (value == Constants.INT_DEFAULT)
                return true;
            return false;
        }
    }
}
