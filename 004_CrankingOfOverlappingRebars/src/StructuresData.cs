/*
 * Holds the plugin's settings. Each public field is filled from the attribute named in its
 * StructuresField tag: distances, heights and the hook angle as doubles, the remaining options as
 * ints, and prefix, postfix and text properties as strings.
 */
using Tekla.Structures.Model;
using Tekla.Structures;
using Tekla.Structures.Plugins;

namespace CrankingOfOverlappingRebars
{
    /// <summary>
    /// Defines the user defined attributes that are attached to the selected model object and
    /// the values of those attributes
    /// </summary>
    public class StructuresData
    {
        /// <summary>
        /// The quoted name, not the field name, is the attribute key, so changing the string breaks
        /// the link to the stored value while renaming the field does not.
        /// </summary>
        [StructuresField("dist_toler")]
        public double DistanceTolerance;

        [StructuresField("hook_angle")]
        public double HookAngle;

        [StructuresField("hook_height")]
        public double HookHeight;

        [StructuresField("hook_type")]
        public int HookingType;

        [StructuresField("length_format")]
        public int LengthFormat;

        [StructuresField("length_precision")]
        public int LengthPrecision;

        [StructuresField("length_unit")]
        public int LengthUnit;

        [StructuresField("param_m")]
        public int ParameterM;

        [StructuresField("param_n")]
        public int ParameterN;

        [StructuresField("postfix_text")]
        public string PostfixText;

        [StructuresField("prefix_text")]
        public string PrefixText;

        [StructuresField("hook_to_r")]
        public int RebarWithHook;

        [StructuresField("crank_length")]
        public int ShowCrankingLength;

        [StructuresField("hook_space")]
        public double SpaceBetweenRebars;

        [StructuresField("text_properties")]
        public string TextProperties;

        [StructuresField("vert_dist_type")]
        public int VerticalDistanceType;
    }
}
