/*
 * Asks the user to pick four main bars and then any number of existing stirrup groups, and creates
 * one new polygonal stirrup group for each existing group picked. DefineInput hands the picking to
 * StirrupsPlacer.SelectInputs, which stores identifiers only. Run rebuilds the bars and stirrup
 * groups from those identifiers through StirrupsPlacer.GetInput, then one StirrupsPlacer inserts a
 * stirrup per existing group. The data classes hold the dialog fields, each with a default, that
 * set size, grade, numbering, hooks and offsets.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Datatype;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Tekla.Structures.India.Common;
namespace ReinforcementStirrups
{
    /// <summary>
    /// Plugin to create Stirrups with selection of four bars.
    /// </summary>
    [Plugin("StirrupsAroudFourBars")]
    [PluginUserInterface(UI_FILE_NAME)]
    public class StirrupsAroundFourBarsPlugin : PluginBase
    {
        /// <summary>
        /// Constant that corresponds to the name of the dialog.
        /// </summary>
        private const string UI_FILE_NAME = "ReinforcementStirrups.StirrupsAroundFourBarsFrom";
        /// <summary>
        /// Handed unchanged to StirrupsPlacer, which reads every setting for the new stirrups from
        /// it.
        /// </summary>
        private StirrupsAroundFourBarsPluginData data;
        private Model model;
        /// <summary>
        /// Starts empty; GetInput fills it during Run, and StirrupsPlacer reads it for the polygon
        /// geometry and the offsets.
        /// </summary>
        private MainBars mainBars;
        private List<RebarGroup> existingStirrups;
        /// <summary>
        /// Initializes a new instance of the <see cref="StirrupsAroundFourBarsPlugin"/> class.
        /// </summary>
        public StirrupsAroundFourBarsPlugin(StirrupsAroundFourBarsPluginData data)
        {
            this.data = data;
            model = new Model();
            mainBars = new MainBars();
            existingStirrups = new List<RebarGroup>();
        }
        public override List<InputDefinition> DefineInput()
        {
            // Passing 4, which is more than one, makes SelectInputs prompt for each bar in turn
            // with a numbered prompt; a cancelled pick can leave fewer than two inputs, and
            // GetInput rejects that.
            List<InputDefinition> inputs = StirrupsPlacer.SelectInputs(4);
            return inputs;
        }
        public override bool Run(List<InputDefinition> input)
        {
            try
            {
                data.ProcessDefaults(this, false);
                // Nothing is created when the inputs cannot be read or fewer than three picks
                // resolved to SingleRebar objects; GetInput drops picks of other types, so four
                // picks can still give fewer bars.
                if (!StirrupsPlacer.GetInput(input, model, mainBars, existingStirrups) || mainBars.Count < 3)
                {
                    return false;
                }
                // One placer serves every group, so each new stirrup is shaped around the same set
                // of main bars.
                StirrupsPlacer stirrupsPlacer = new StirrupsPlacer(model, mainBars, data);
                for (int i = 0; i < existingStirrups.Count; i++)
                {
                    var rebarGroup = existingStirrups[i];
                    // The existing group gives the parent, end points and spacing of its new
                    // stirrup; data.StirrupType chooses how the polygon points are computed.
                    stirrupsPlacer.CreateStirrups(rebarGroup, data.StirrupType);
                }
            }
            catch (Exception)
            {
                // An exception from reading inputs or from creating any stirrup makes Run report
                // failure.
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Holds the dialog fields shared by the stirrup plugins; each StructuresField name ties the
    /// field to the dialog attribute of that name, and the attribute below it gives the default.
    /// </summary>
    public class StirrupsAroundMultipleBarsPluginData : PluginDataBase
    {
        /// <summary>
        /// StirrupsPlacer compares this int with 11 and 20 to pick the polygon calculation; any
        /// other value uses the general path.
        /// </summary>
        [StructuresField("StirrupType")]
        [StructuresFieldDefaultValue((int)ReinforcementStirrups.StirrupType.OUTSIDE)]
        public int StirrupType;
        [StructuresField("StirrupPrefix")]
        [StructuresFieldDefaultValue("S")]
        public string Prefix;
        [StructuresField("StirrupStartNo")]
        [StructuresFieldDefaultValue(1)]
        public int StartNo;
        [StructuresField("StirrupName")]
        [StructuresFieldDefaultValue("STIRRUP")]
        public string Name;
        [StructuresField("StirrupSize")]
        [StructuresFieldDefaultValue("10")]
        public string Size;
        [StructuresField("StirrupGrade")]
        [StructuresFieldDefaultValue("Undefined")]
        public string Grade;
        [StructuresField("BendingRadius")]
        [StructuresFieldDefaultValue(20.0)]
        public double BendingRadius;
        [StructuresField("StirrupClass")]
        [StructuresFieldDefaultValue(4)]
        public int Class;
        /// <summary>
        /// Cast to RebarHookData.RebarHookShapeEnum when the hooks are set up.
        /// </summary>
        [StructuresField("HookShapeStart")]
        [StructuresFieldDefaultValue(2)]
        public int HookShapeStart;
        [StructuresField("HookShapeEnd")]
        [StructuresFieldDefaultValue(2)]
        public int HookShapeEnd;
        /// <summary>
        /// The sign of both hook angles is inverted when the two-bar data has FlipBarSide set to 1.
        /// </summary>
        [StructuresField("HookAngleStart")]
        [StructuresFieldDefaultValue(135.0)]
        public double HookAngleStart;
        [StructuresField("HookAngleEnd")]
        [StructuresFieldDefaultValue(135.0)]
        public double HookAngleEnd;
        [StructuresField("HookRadiusStart")]
        [StructuresFieldDefaultValue(16.0)]
        public double HookRadiusStart;
        [StructuresField("HookRadiusEnd")]
        [StructuresFieldDefaultValue(16.0)]
        public double HookRadiusEnd;
        [StructuresField("HookLengthStart")]
        [StructuresFieldDefaultValue(100.0)]
        public double HookLengthStart;
        [StructuresField("HookLengthEnd")]
        [StructuresFieldDefaultValue(100.0)]
        public double HookLengthEnd;
        /// <summary>
        /// With 0, the start, end and on-plane offsets come from the main bars, negated; any other
        /// value uses StartOffset, EndOffset and OnPlaneOffsets from this data.
        /// </summary>
        [StructuresField("OnPlaneOffsetType")]
        [StructuresFieldDefaultValue(0)]
        public int OnPlaneOffsetType;
        /// <summary>
        /// Parsed with DistanceList.Parse, so it can hold a list of distances rather than one
        /// number.
        /// </summary>
        [StructuresField("OnPlaneOffsets")]
        [StructuresFieldDefaultValue("")]
        public string OnPlaneOffsets;

        [StructuresField("StartOffset")]
        [StructuresFieldDefaultValue(0.0)]
        public double StartOffset;
        [StructuresField("EndOffset")]
        [StructuresFieldDefaultValue(0.0)]
        public double EndOffset;
    }

    /// <summary>
    /// Adds no fields; it is the concrete data type the four-bar plugin constructor takes and
    /// inherits every setting from the shared base.
    /// </summary>
    [Plugin("StirrupsAroundFourBars")]
    public class StirrupsAroundFourBarsPluginData : StirrupsAroundMultipleBarsPluginData
    {
    }
}
