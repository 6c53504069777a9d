namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Provides globally reusable constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Double default value constant.
        /// </summary>
        public static double DOUBLE_DEFAULT = -2147483648;
        /// <summary>
        /// Integer default value constant.
        /// </summary>
        public static int INT_DEFAULT = -2147483648;
    }
}
