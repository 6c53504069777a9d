/*
 * Builds a new polygonal stirrup RebarGroup from plugin data, a set of main bars and one existing
 * stirrup group, and also collects those inputs from the user. SelectInputs runs the interactive
 * picks and stores identifiers in two InputDefinitions, main bars first and existing stirrups
 * second. GetInput later turns those identifiers back into MainBar entries and RebarGroup objects
 * in the lists it is given. CreateStirrups copies the parent, end points, offset types and spacing
 * from the existing group, takes bar and hook settings from the data, asks MainBars for points in
 * the plane normal to the group's direction, and inserts the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace ReinforcementStirrups
{
    /// <summary>
    /// Stirrups Placer
    /// </summary>
    public class StirrupsPlacer
    {
        #region Fields

        /// <summary>
        /// Typed as the shared base so any derived data fits; CreateStirrups checks separately for
        /// the two-bar type.
        /// </summary>
        private StirrupsAroundMultipleBarsPluginData data;

        private Model model;
        /// <summary>
        /// The caller's collection; CreateStirrups both computes points from it and reads per-bar
        /// offsets back from its items.
        /// </summary>
        private MainBars mainBars;

        #endregion Fields

        #region Constructors

        public StirrupsPlacer(Model model, MainBars mainBars, StirrupsAroundMultipleBarsPluginData data)
        {
            this.model = model;
            this.mainBars = mainBars;
            this.data = data;
        }

        #endregion Constructors

        #region Instance Methods

        /// <summary>
        /// Creates and inserts one stirrup group that follows the extent and spacing of
        /// existingStirrup; stirrupType 11 and 20 pick dedicated point calculations, every other
        /// value uses ReferencePointsOnPlane.
        /// </summary>
        public void CreateStirrups(RebarGroup existingStirrup, int stirrupType)
        {
            RebarGroup stirrups = new RebarGroup();
            // Sharing the parent places the new group on the same object as the existing one.
            stirrups.Father = existingStirrup.Father;

            // size tab in interface
            stirrups.Size = data.Size;
            stirrups.Grade = data.Grade;

            // general tab
            stirrups.Name = data.Name;
            stirrups.NumberingSeries.Prefix = data.Prefix;
            stirrups.NumberingSeries.StartNumber = data.StartNo;
            stirrups.Class = data.Class;

            // Polygonal type with one bending radius, so the single radius from the data applies
            // at every bend.
            stirrups.StirrupType = RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_POLYGONAL;
            stirrups.RadiusValues = new ArrayList() { data.BendingRadius };

            // Null unless the data is the two-bar type; only then is FlipBarSide read here.
            StirrupsAroundTwoBarsPluginData twoBarData = data as StirrupsAroundTwoBarsPluginData;

            // advanced tab
            stirrups.StartHook.Shape = (RebarHookData.RebarHookShapeEnum)data.HookShapeStart;
            stirrups.StartHook.Angle = data.HookAngleStart;
            stirrups.StartHook.Length = data.HookLengthStart;
            stirrups.StartHook.Radius = data.HookRadiusStart;
            stirrups.EndHook.Shape = (RebarHookData.RebarHookShapeEnum)data.HookShapeEnd;
            stirrups.EndHook.Angle = data.HookAngleEnd;
            stirrups.EndHook.Length = data.HookLengthEnd;
            stirrups.EndHook.Radius = data.HookRadiusEnd;

            // flip bars in saddle and x5a stirrups only... in india it is same as type dtr
            if (twoBarData != null && twoBarData.FlipBarSide == 1)
            {
                // A FlipBarSide of 1 inverts the sign of both hook angles, so the default 135
                // becomes -135.
                stirrups.StartHook.Angle = -data.HookAngleStart;
                stirrups.EndHook.Angle = -data.HookAngleEnd;
            }

            // advanced modifiers
            // main start point and offst value
            stirrups.StartPoint = existingStirrup.StartPoint;
            // Offset types are copied as they stand; the offset values may be replaced further
            // down depending on OnPlaneOffsetType.
            stirrups.StartPointOffsetType = existingStirrup.StartPointOffsetType;
            stirrups.StartPointOffsetValue = existingStirrup.StartPointOffsetValue;

            // main end point and offset value
            stirrups.EndPoint = existingStirrup.EndPoint;
            stirrups.EndPointOffsetType = existingStirrup.EndPointOffsetType;
            stirrups.EndPointOffsetValue = existingStirrup.EndPointOffsetValue;
            stirrups.SpacingType = existingStirrup.SpacingType;
            // Copying the spacing repeats the new stirrups at the same positions as the existing
            // ones.
            stirrups.Spacings = existingStirrup.Spacings;
            stirrups.ExcludeType = existingStirrup.ExcludeType;

            // dia is the existing stirrup's bar diameter and stirrupDia the new one's; both set
            // how far the end points are moved below.
            double dia = Tekla.Structures.India.Common.Profile.GetRebarDiameter(existingStirrup.Size, existingStirrup.Grade, true);
            double stirrupDia = Tekla.Structures.India.Common.Profile.GetRebarDiameter(data.Size, data.Grade, true);

            // creating polygon points
            List<Point> points = new List<Point>();

            // Normalized to unit length so that scaling it later gives a distance in model units.
            Vector bendingDir = new Vector(existingStirrup.EndPoint - existingStirrup.StartPoint);
            bendingDir.Normalize();
            // Plane through the start point, perpendicular to the group direction; every polygon
            // point is computed in it.
            GeometricPlane bendingPlane = new GeometricPlane(existingStirrup.StartPoint, bendingDir);

            if (stirrupType == 11)
            {
                // select method corresponding with specific stirrup type
                points = mainBars.CalculateBarpointsForInclinedLinkBar(bendingPlane, stirrupDia, data.BendingRadius, twoBarData.FlipBarSide);
            }
            else if (stirrupType == 20)
            {
                points = mainBars.CalculateStirrupBarPoints(bendingPlane, stirrupDia, data.BendingRadius, existingStirrup);
            }
            else
            {
                points = mainBars.ReferencePointsOnPlane(bendingPlane, stirrupDia, data.BendingRadius);
            }

            // Runs before the loop below reads each bar's StartPointOffsetValue,
            // EndPointOffsetValue and OnPlaneOffset.
            mainBars.CalculateEndsPointOffsetValues(bendingPlane, stirrupDia, this.data.BendingRadius, stirrupType);
            Polygon polygon = new Polygon();

            foreach (var item in points)
            {
                polygon.Points.Add(item);
            }

            stirrups.EndFromPlaneOffset = 0;
            stirrups.StartFromPlaneOffset = 0;

            // Start and end offsets come from the first bar only, while one on-plane offset is
            // added per bar in bar order; bars with on-plane offsets 25 and 30 give -25 and -30.
            if (this.data.OnPlaneOffsetType == 0)
            {
                for (int i = 0; i < mainBars.Count; i++)
                {
                    if (i == 0)
                    {
                        stirrups.StartPointOffsetValue = -mainBars[i].StartPointOffsetValue;
                        stirrups.EndPointOffsetValue = -mainBars[i].EndPointOffsetValue;
                    }

                    stirrups.OnPlaneOffsets.Add(-mainBars[i].OnPlaneOffset);
                }
            }
            else
            {
                stirrups.StartPointOffsetValue = this.data.StartOffset;
                stirrups.EndPointOffsetValue = this.data.EndOffset;

                // offsets may be an expression
                DistanceList offsetList = DistanceList.Parse(this.data.OnPlaneOffsets);
                foreach (Tekla.Structures.Datatype.Distance offset in offsetList)
                {
                    stirrups.OnPlaneOffsets.Add(offset.Millimeters);
                }
            }

            // need to append first point to the polygon when there are more than 2 poinst
            if (polygon.Points.Count > 2)
                polygon.Points.Add(points[0]);

            // When there are more than two points, the first one was appended again just before
            // this to close the loop; a polygon of two or fewer points is left as it is.
            stirrups.Polygons = new ArrayList() { polygon };
            // Shift length is half the sum of both diameters plus the existing diameter:
            // stirrupDia 10 and dia 8 give 9 + 8 = 17.
            bendingDir *= ((stirrupDia + dia) / 2) + dia;

            // add an offset to make sure area fills region... because  stirrups re beaning in the direction of bars / mainbars
            stirrups.StartPoint += bendingDir;
            // Both ends move by the same vector, so the group keeps its length and shifts toward
            // its end point.
            stirrups.EndPoint += bendingDir;

            // The result of Insert is not checked; Run only sees a failure if an exception is
            // thrown.
            stirrups.Insert();
        }

        #endregion Instance Methods
        /// <summary>
        /// Returns false when there are fewer than two inputs or either one is not an ArrayList,
        /// and true otherwise, even if no objects were resolved; items that are not identifiers, or
        /// that resolve to other types, are skipped, and the lists are appended to without being
        /// cleared.
        /// </summary>
        public static bool GetInput(List<Tekla.Structures.Plugins.PluginBase.InputDefinition> input, Model model, MainBars mainBars, List<RebarGroup> existingStirrups)
        {
            if (input.Count < 2)
                return false;

            var mainBarPickedAsterisk = input[0].GetInput() as ArrayList;
            var existingStirrupsPickedAsterisk = input[1].GetInput() as ArrayList;

            if (mainBarPickedAsterisk == null || existingStirrupsPickedAsterisk == null)
                return false;

            foreach (var selected in mainBarPickedAsterisk)
            {
                if (selected is Identifier)
                {
                    // Only SingleRebar objects become main bars, kept in pick order.
                    SingleRebar singleRebar = model.SelectModelObject(selected as Identifier) as SingleRebar;
                    if (singleRebar != null)
                    {
                        mainBars.Add(new MainBar(singleRebar));
                    }
                }
            }

            foreach (var selected in existingStirrupsPickedAsterisk)
            {
                if (selected is Identifier)
                {
                    // Picks that are not RebarGroup objects are left out.
                    var stirrup = (model.SelectModelObject(selected as Identifier) as RebarGroup);
                    if (stirrup != null)
                        existingStirrups.Add(stirrup);
                }
            }

            return true;
        }

        /// <summary>
        /// Select main bars and existing stirrups.
        /// </summary>
        /// <param name="numberOfBars">Number Of bars to select.</param>
        /// <returns>List of InputDefinition.</returns>
        public static List<PluginBase.InputDefinition> SelectInputs(int numberOfBars)
        {
            var inputList = new List<PluginBase.InputDefinition>();
            try
            {
                Picker picker = new Picker();
                List<ModelObject> pickedObjects = new List<ModelObject>();

                // More than one bar means that many single picks with numbered prompts; one or
                // fewer means a single multi-pick of any number of bars.
                if (numberOfBars > 1)
                {
                    for (int i = 0; i < numberOfBars; i++)
                    {
                        ModelObject pickedObject = picker.PickObject(Picker.PickObjectEnum.PICK_ONE_REINFORCEMENT, "Pick main bar " + (i + 1).ToString());
                        pickedObjects.Add(pickedObject);
                    }
                }
                else
                {
                    ModelObjectEnumerator mainBars = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS, "Pick main bars");
                    foreach (var obj in mainBars)
                    {
                        pickedObjects.Add(obj as ModelObject);
                    }
                }

                // Picked after the main bars, and its identifiers go into the second input,
                // matching the order GetInput reads.
                ModelObjectEnumerator existingStirrupsEnum = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS, "Pick existing stirrups.");
                var selectedMainBars = new ArrayList();
                foreach (var obj in pickedObjects)
                {
                    // The as cast gives null for anything that is not reinforcement, so such picks
                    // add no identifier.
                    Reinforcement reinforcement = obj as Reinforcement;
                    if (reinforcement != null)
                        selectedMainBars.Add(reinforcement.Identifier);
                }

                inputList.Add(new PluginBase.InputDefinition(selectedMainBars));

                var selectedExistingStirrups = new ArrayList();
                foreach (var obj in existingStirrupsEnum)
                {
                    Reinforcement reinforcement = obj as Reinforcement;
                    if (reinforcement != null)
                        selectedExistingStirrups.Add(reinforcement.Identifier);
                }

                inputList.Add(new PluginBase.InputDefinition(selectedExistingStirrups));
            }
            catch (Exception)
            {
                // Operation cancelled.
            }

            // Every pick comes before the first Add, so a pick that throws leaves this list empty
            // and GetInput later returns false.
            return inputList;
        }
    }
}
