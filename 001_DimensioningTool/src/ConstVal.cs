/*
 * Holds shared constants for the dimensioning tool: rule move steps, dimension mode names, default
 * distances, rule naming and file extension, and timing values.
 */
using System;

namespace DimensioningTool
{
    public class ConstVal
    {
        public ConstVal()
        {

        }


        /// <summary>
        /// Signed steps, with -1 for moving a rule up and 1 for moving it down.
        /// </summary>
        public static int MoveRuleUp = -1;
        public static int MoveRuleDown = 1;

        public static String[] DimensionNames = new String[] { "Update existing dimensions", "Recreate all dimensions" };
        /// <summary>
        /// DEF is int.MinValue stored as a double, far below any real distance.
        /// </summary>
        public static readonly double DEF = int.MinValue;
        public static readonly double DEF_DIM_DISTANCE = 10;
        public static readonly double DEF_EXTRA_SPACING = 0;
        /// <summary>
        /// Equals the index of "Recreate all dimensions" in DimensionNames.
        /// </summary>
        public static readonly int RECREATE_ALL_DIM_OPTION = 1;

        public static readonly String RULE_NAME = "Rule";
        public static readonly String RULE_DISTANCE_NAME = "Distance";

        public static readonly string RULE_EXTENSION = "DimRuleXml";

        public static int RULE_COLUMN_INDEX = 0;

        public static int SAME_EXTRA_SPACE_ON_ALL_SIDES = 0;

        // Time needed for reloading a macro instance in Tekla
        public static int TIME_NEEDED_FOR_RELOADING_MACRO_INSTANCE_IN_TEKLA = 500;  // half of second

        // Means that the data was saved some time later...
        public static int DATA_TIME_LATER = 1;
    }
}
