/*
 * Holds the CMUWall dialog values, each bound to a dialog attribute by its StructuresField key,
 * and fills in values the dialog left unset. Members that CMUWallLogic reads but this class
 * doesn't declare, such as Profile, Height and TypeSwitch, come from the CMUdata base.
 */
using TSM = Tekla.Structures.Model;
using TSG = Tekla.Structures.Geometry3d;
using System.Windows.Forms;
using CMUTools.Tools;
using CMUTools.CMU;
using TSTools = Tekla.Structures.Model.UI;


namespace CMUTools.CMUWall
{
    public class CMUWallData : CMUdata
    {
        //Wall Paramaters
        [Tekla.Structures.Plugins.StructuresField("WallHeight")]
        public double WallHeight;
        /// <summary>
        /// Used as the joint between blocks and between rows, as the Y lift of the whole wall, and
        /// as the gap before and after end blocks.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("GroutDim")]
        public double GroutDim;
        /// <summary>
        /// Added to one grout joint to shift alternate rows along X.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("AltRowOffset")]
        public double AltRowOffset;
        /// <summary>
        /// 0 shifts rows 1, 3, 5… by index and 1 shifts rows 0, 2, 4…. Start-side end blocks use
        /// the same value to pick their rows.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("AltRowOption")]
        public int AltRowOption;
        /// <summary>
        /// 0 means none, 1 start, 2 end and 3 both. Only 1 to 3 trigger CreateHalfBlocks.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("EndClosureOpt")]
        public int EndClosureOpt;

        //CMU Ends Parameters
        [Tekla.Structures.Plugins.StructuresField("AtDepth")]
        public int AtDepth;
        [Tekla.Structures.Plugins.StructuresField("AtDepthValue")]
        public double AtDepthValue;
        [Tekla.Structures.Plugins.StructuresField("Rotation")]
        public int Rotation;
        [Tekla.Structures.Plugins.StructuresField("RotationValue")]
        public double RotationValue;
        [Tekla.Structures.Plugins.StructuresField("OnPlane")]
        public int OnPlane;
        [Tekla.Structures.Plugins.StructuresField("OnPlaneValue")]
        public double OnPlaneValue;

        /// <summary>
        /// 0 builds end blocks as Beams from ProfileEnd, and 1 builds them as Breps from ShapeEnd.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("TypeSwitchEnd")]
        public int TypeSwitchEnd;

        [Tekla.Structures.Plugins.StructuresField("ProfileEnd")]
        public string ProfileEnd;

        [Tekla.Structures.Plugins.StructuresField("ShapeEnd")]
        public string ShapeEnd;

        [Tekla.Structures.Plugins.StructuresField("MaterialEnd")]
        public string MaterialEnd;

        /// <summary>
        /// Written to the end block's Class as a string.
        /// </summary>
        [Tekla.Structures.Plugins.StructuresField("PartClassEnd")]
        public int PartClassEnd;

        [Tekla.Structures.Plugins.StructuresField("NameEnd")]
        public string NameEnd;

        /// <summary>
        /// Each field that Tekla reports as holding its default value is replaced with a usable
        /// value; values the user set are kept.
        /// </summary>
        public void CheckDefaults(Tekla.Structures.Plugins.CustomPartBase plugin)
        {
            if (plugin.IsDefaultValue(WallHeight))
            {
                // A WallHeight of 0 gives no rows, so an unset height builds no blocks.
                WallHeight = 0.0;
            }

            if (plugin.IsDefaultValue(GroutDim))
            {
                // Zero grout lays blocks edge to edge, with no joints and no lift along Y.
                GroutDim = 0.0;
            }

            if (plugin.IsDefaultValue(AltRowOffset))
            {
                AltRowOffset = 0.0;
            }

            if (plugin.IsDefaultValue(AltRowOption))
            {
                AltRowOption = 0;
            }

            if (plugin.IsDefaultValue(EndClosureOpt))
            {
                EndClosureOpt = 0; //Disable
            }

            //CMUEnds Parameters
            if (plugin.IsDefaultValue(AtDepth))
            {
                AtDepth = 1;
            }

            if (plugin.IsDefaultValue(AtDepthValue))
            {
                AtDepthValue = 0.0;
            }

            if (plugin.IsDefaultValue(Rotation))
            {
                Rotation = 0;
            }

            if (plugin.IsDefaultValue(RotationValue))
            {
                RotationValue = 0.0;
            }

            if (plugin.IsDefaultValue(OnPlane))
            {
                OnPlane = 0;
            }

            if (plugin.IsDefaultValue(OnPlaneValue))
            {
                OnPlaneValue = 0.0;
            }

            if (plugin.IsDefaultValue(TypeSwitchEnd))
            {
                TypeSwitchEnd = 0;
            }

            if (plugin.IsDefaultValue(ProfileEnd))
            {
                // The profile name passes through TxProfile, and its MetricProfile value is
                // stored.
                ProfileEnd = new TxProfile("CMU1/2_8").MetricProfile;
            }

            if (plugin.IsDefaultValue(ShapeEnd))
            {
                ShapeEnd = new TxProfile("Concrete_Default").MetricProfile;
            }

            if (plugin.IsDefaultValue(MaterialEnd))
            {
                MaterialEnd = "Concrete_Undefined";
            }

            if (plugin.IsDefaultValue(PartClassEnd))
            {
                PartClassEnd = 8;
            }

            if (plugin.IsDefaultValue(NameEnd))
            {
                NameEnd = "CMU";
            }

            // Fills the inherited block settings, such as Profile and Height, in the same way.
            base.CheckDefaults(plugin);
        }
    }

    public class Constants
    {
        public const string PluginName = "CMU Wall";
        public const string HelpFileName = "ext_cmu_wall";
    }
}
