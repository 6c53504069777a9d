/*
 * Cuts an opening through a CMU wall: the user picks the wall's custom part and a point, and the
 * plugin moves the work plane onto the wall plane at that point. Run fills any unset dimensions in
 * CMUWallOpeningData, then hands the wall, the transformed point and the data to
 * CMUWallOpeningLogic.CreateNew. CreateNew builds an outline of a rectangle with an arched top and
 * collects the Brep and Part blocks near it. Blocks lying wholly within the opening are deleted,
 * and the rest are cut with boolean parts whose operative part is a temporary plate of that
 * outline. The logic class keeps the data and the plate thickness in static fields, so CreateNew
 * must set them before its helpers run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CMUTools.Tools;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Color = Tekla.Structures.Model.UI.Color;
using Point = Tekla.Structures.Geometry3d.Point;
using TrackerUSA = TeklaUsa.Usage.Tracking;

namespace CMUTools.CMUWallOpening
{
    /// <summary>
    /// Plugin entry point: picks the inputs, sets up the local coordinate system and restores the
    /// previous work plane whatever happens.
    /// </summary>
    [Plugin("CMUWallOpening")]
    [PluginUserInterface("CMUTools.CMUWallOpening.View.DiaMain")]
    public class CMUWallOpeningPlugin : PluginBase
    {
        #region Fields

        /// <summary>
        /// Dialog values that the framework passes to the constructor; Run fills in their defaults
        /// before use.
        /// </summary>
        private readonly CMUWallOpeningData    _uiData;
        
        #endregion
        #region Constructor

        public CMUWallOpeningPlugin(CMUWallOpeningData data)
        {
            _uiData = data;
        }

        #endregion
        #region Overriden methods

        /// <summary>
        /// Returns an empty list if the wall pick is cancelled; otherwise the list holds the wall's
        /// identifier and the picked point, in the order Run reads them.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            // Tracking surrounds only the interactive picking; the finally block stops it even
            // when a pick throws.
            StartTracking(pluginName: "CMU Wall Opening" );
            try
            {
                var inputs = new List<InputDefinition>();
            
                TxLocalization.Initialize("CMUTools");

                var selectionObject = GetOneObjectFromModel(TxLocalization.GetTranslated("albl_Pick_wall"));
                if (selectionObject == null) return inputs;
                var detail = PickAPoint(TxLocalization.GetTranslated("albl_Pick_a_point"));

                inputs.Add(new InputDefinition(selectionObject.Identifier));
                inputs.Add(new InputDefinition(detail));

                return inputs;
            }
            finally
            {
                StopTracking();
            }
        }

        /// <summary>
        /// Returns false unless there are exactly two inputs, the first resolves to a CustomPart
        /// and the second is a Point.
        /// </summary>
        public override bool Run(List<InputDefinition> input)
        {
            if (input == null || input.Count != 2)
                return false;

            TxLocalization.Initialize("CMUTools");
            var identifier = input[0].GetInput() as Identifier;
            var pickedPoint = input[1].GetInput() as Point;

            var primaryPlugin = new Model().SelectModelObject(identifier) as CustomPart;
            if (primaryPlugin == null || pickedPoint == null)
                return false;

            // Must run before CreateNew, because the logic reads OpeningHeight, RectHeight and the
            // offsets straight from this object.
            _uiData.CheckDefaults(this);

            var wp = new Model().GetWorkPlaneHandler();
            // Saved so that the finally block can put the user's work plane back even if the
            // opening logic throws.
            var oldWorkPlane = wp.GetCurrentTransformationPlane();
            try
            {
                var coordinateSystem = this.GetPluginCoordinateSystem(primaryPlugin, pickedPoint);
                var matrix = MatrixFactory.ToCoordinateSystem(coordinateSystem);

                wp.SetCurrentTransformationPlane(new TransformationPlane(coordinateSystem));
                // The origin is the picked point projected onto the wall plane, so the transformed
                // point has near-zero X and Y, and its Z is its distance from the wall plane.
                var workingPickedPoint = matrix.Transform(pickedPoint);

                return CMUWallOpeningLogic.CreateNew(primaryPlugin, workingPickedPoint, _uiData);
            }
            finally
            {
                wp.SetCurrentTransformationPlane(oldWorkPlane);
            }
        }

        #endregion
        #region tracking methods
        /// <summary>
        /// Simple api to start tracking
        /// </summary>
        /// <param name="pluginName">Name of the plugin, which is used also in the tracking file</param>
        public void StartTracking(string pluginName)
        {
            // start the connection asynchronously
            var worker = new BackgroundWorker();
            // The environment and version lookups and the tracker call run on a worker thread, so
            // the pick prompts are not held up by them.
            worker.DoWork += (top, evt) =>
            {
                var settingsDir = TeklaStructures.Environment["XS_USER_SETTINGS_DIRECTORY"];
                var peName = TeklaStructures.Environment.Language;
                var tsversion = TeklaStructuresInfo.GetCurrentProgramVersion();
                TrackerUSA.StartTracking(settingsDir, peName, pluginName,
                    tsversion, null);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Simple api to stop tracking
        /// </summary>
        public void StopTracking()
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (top, evt) =>
            {
                // Stopping is skipped when the tracker reports that it is not tracking.
                if (TeklaUsa.Usage.Tracking.IsTracking)
                    TeklaUsa.Usage.Tracking.StopTracking();
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region Object Selection
        /// <summary>
        /// Returns null when the pick fails or is cancelled; failures whose message contains
        /// "interrupt" are not traced.
        /// </summary>
        public Point PickAPoint(string prompt = null)
        {
            Point workingPoint = null;
            var picker = new Picker();
            try
            {
                workingPoint = prompt == null
                    ? picker.PickPoint()
                    : picker.PickPoint(prompt);
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("interrupt"))
                    Trace.WriteLine(ex.Message);
            }

            return workingPoint;
        }

        /// <summary>
        /// Any exception from the picker, including a cancelled pick, ends in a null return.
        /// </summary>
        public ModelObject GetOneObjectFromModel(string prompt = "Pick object from model")
        {
            try
            {
                return new Picker().PickObject(Picker.PickObjectEnum.PICK_ONE_OBJECT, prompt);
            }
            catch (Exception ex)
            {
                ex.Message.Contains("interrupt");
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Takes the wall's own coordinate system and moves its origin to the detail point's
        /// projection onto the XY plane of that system, which keeps the axes and relocates the
        /// origin.
        /// </summary>
        private CoordinateSystem GetPluginCoordinateSystem(CustomPart plugin, Point detailPoint)
        {
            if (plugin == null) return null;
            var bBox = GetAxisAlignedBoundingBox(plugin);

            var pluginCoordSys = plugin.GetCoordinateSystem();
            var projectionPointOnPlane = Projection.PointToPlane(detailPoint, new GeometricPlane(pluginCoordSys));

            // A point outside the children's combined box is only traced; the coordinate system is
            // still returned and used.
            if (!bBox.IsInside(projectionPointOnPlane))
                Trace.WriteLine("Picked point projection is not inside wall boundary box.");

            pluginCoordSys.Origin = projectionPointOnPlane;

            return pluginCoordSys;
        }

        /// <summary>
        /// Axis aligned bounding box of all solid children of the plugin
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        private static AABB GetAxisAlignedBoundingBox(CustomPart plugin)
        {
            var modelObjectEnumerator = plugin.GetChildren();
            var bBox = new AABB();
            foreach (ModelObject child in modelObjectEnumerator)
            {
                // Only Brep and Part children add solids to the box; other child types are
                // skipped.
                if (child is Brep || child is Part)
                {
                    Solid childSolid;
                    if (child is Brep)
                        childSolid = ((Brep)child).GetSolid();
                    else
                        childSolid = ((Part)child).GetSolid();
                    var childBox = new AABB(childSolid.MinimumPoint, childSolid.MaximumPoint);
                    bBox += childBox;
                }
            }
            return bBox;
        }
    }

    /// <summary>
    /// Dimensions of the opening, stored by the plugin framework under the attribute names given
    /// here.
    /// </summary>
    public class CMUWallOpeningData
    {
        [StructuresField("OpeningHeight")]
        public double OpeningHeight;
        [StructuresField("OpeningWidth")]
        public double OpeningWidth;
        [StructuresField("RectHeight")]
        public double RectHeight;
        [StructuresField("PtHorizOffset")]
        public double PtHorizOffset;
        [StructuresField("PtVertOffset")]
        public double PtVertOffset;

        /// <summary>
        /// Order matters: RectHeight falls back to OpeningHeight only after OpeningHeight has its
        /// own default, so with nothing set, all three sizes are 20.32 and both offsets are 0.
        /// </summary>
        public void CheckDefaults(PluginBase plugin)
        {
            if (plugin.IsDefaultValue(OpeningHeight))
                OpeningHeight = 20.32;

            if (plugin.IsDefaultValue(OpeningWidth))
                OpeningWidth = 20.32;

            if (plugin.IsDefaultValue(RectHeight))
                RectHeight = OpeningHeight;

            if (plugin.IsDefaultValue(PtHorizOffset))
                PtHorizOffset = 0;

            if (plugin.IsDefaultValue(PtVertOffset))
                PtVertOffset = 0;
        }
    }

    /// <summary>
    /// Static helpers that share the data and plate thickness through static fields, so only one
    /// opening can be computed at a time.
    /// </summary>
    public class CMUWallOpeningLogic
    {
        private const double cutTolerance = 10.0;
        /// <summary>
        /// Set in CreateNew before GetBoundingBox and CreateCuttingPlate, which read it.
        /// </summary>
        private static double _plateThickness;
        private static CMUWallOpeningData _uiData;
        
        /// <summary>
        /// Point coordinates here are in the work plane that Run set on the wall. Returns true once
        /// the cut blocks are made; boolean insert failures are only traced.
        /// </summary>
        public static bool CreateNew(CustomPart primaryPlugin, Point pickedPoint, CMUWallOpeningData uiData)
        {
            _uiData = uiData;
            var selectionAreaPoints = new List<Point>();
            var selectionAreaPath = new Contour();
            // Fills both lists with five points each: four corners and an arc point.
            GetSelectionAreaAndPath(pickedPoint, ref selectionAreaPath, ref selectionAreaPoints);

            var _ptSelection1 = new Point(selectionAreaPoints[0]);

            // The search box runs from the bottom-left corner to the top-right rectangle corner,
            // raised by three quarters of the arch rise. With OpeningHeight 20.32 and RectHeight
            // 10, the top corner lies at Y 10 + 10.32 × 0.75 = 17.74 above the first corner.
            var _ptSelection2 = new Point(selectionAreaPoints[2]);
            _ptSelection2.Translate(0.0, (_uiData.OpeningHeight - _uiData.RectHeight) * 0.75, 0.0);

            // Both corners have Z 0, so the search box is flat on the wall plane; only Brep and
            // Part objects are kept.
            var itemsList = GetSelectionItems(
                                new Model().GetModelObjectSelector()
                                .GetObjectsByBoundingBox(_ptSelection1,
                                                         _ptSelection2));
            // The plate is 1.25 times the wall thickness so that, centred on the wall plane, it
            // passes through both faces. A 20 thick wall gives a 25 plate, 2.5 past each face. If
            // no child reports a width, this is 0. The bounding box below is widened by it.
            _plateThickness = GetWallThickness(primaryPlugin) * 1.25;
            var boundingBox = GetBoundingBox(primaryPlugin, _ptSelection1, _ptSelection2);
            // Whole blocks are deleted first and then taken out of itemsList, so no boolean cut is
            // made on a deleted block.
            var deletionSelection = GetDeletionSelection(itemsList, boundingBox);
            DeleteWholeBlocks(deletionSelection);
            RemoveWholeBlocks(itemsList, deletionSelection);

            if (selectionAreaPath.ContourPoints.Count < 4)
                return false;
            var cuttingPlate = CreateCuttingPlate(selectionAreaPath);
            if (cuttingPlate == null) return false;
            
            CreateCutBlocks(cuttingPlate, itemsList);
            // The temporary plate is removed after every block has had its boolean part inserted.
            cuttingPlate.Delete();

            return true;
        }

        /// <summary>
        /// Each remaining block gets its own BooleanPart with the cutting plate as the operative
        /// part; a failed insert is traced and the loop carries on.
        /// </summary>
        private static void CreateCutBlocks(ContourPlate cuttingPlate, List<ModelObject> modifyItems)
        {
            foreach (var item in modifyItems)
            {
                var boolPart = new BooleanPart {Father = item};
                boolPart.SetOperativePart(cuttingPlate);

                if (!boolPart.Insert())
                    Trace.WriteLine("Boolean Insert Failed!");
            }
        }

        /// <summary>
        /// Returns the plate even when Insert fails; that failure is only traced.
        /// </summary>
        private static ContourPlate CreateCuttingPlate(Contour selectionAreaPath)
        {
            var cuttingPlate = new ContourPlate();
            // The thickness number alone becomes the profile string.
            cuttingPlate.Profile = new Profile { ProfileString = _plateThickness.ToString() };
            cuttingPlate.Contour = selectionAreaPath;
            cuttingPlate.Class = "BlOpCl";
            cuttingPlate.Material = new Material { MaterialString = "Concrete_Undefined" };
            // Middle depth centres the plate on the contour plane, so it spans plus and minus half
            // the thickness, the same Z range used by GetBoundingBox.
            cuttingPlate.Position.Plane = Position.PlaneEnum.MIDDLE;
            cuttingPlate.Position.Depth = Position.DepthEnum.MIDDLE;
            cuttingPlate.Position.Rotation = Position.RotationEnum.TOP;
            cuttingPlate.Name = "CMU_Wall_Opening_boolplate";
            cuttingPlate.AssemblyNumber.Prefix = "CS";
            cuttingPlate.AssemblyNumber.StartNumber = 1;
            cuttingPlate.CastUnitType = Part.CastUnitTypeEnum.CAST_UNIT_TYPE_1;
            if (!cuttingPlate.Insert())
                Trace.WriteLine("Error: CreateCuttingPlate > core insert failed to insert contour plate");

            SetUserProperties(cuttingPlate);

            return cuttingPlate;
        }

        /// <summary>
        /// Removes every block that was deleted from the list that will receive boolean cuts.
        /// </summary>
        private static void RemoveWholeBlocks(List<ModelObject> itemsList, List<ModelObject> removeItems)
        {
            foreach (var item in removeItems.Where(itemsList.Contains))
            {
                itemsList.Remove(item);
            }
        }

        private static void DeleteWholeBlocks(List<ModelObject> deletionSelection)
        {

            foreach (var block in deletionSelection)
            {
                block.Delete();
            }
        }

        /// <summary>
        /// Drains the enumerator and keeps Brep and Part objects, in the order the selector returns
        /// them.
        /// </summary>
        private static List<ModelObject> GetSelectionItems(ModelObjectEnumerator selectionBoxEnumerator )
        {
            var itemsList = new List<ModelObject>();
            while (selectionBoxEnumerator.MoveNext())
            {
                if (selectionBoxEnumerator.Current is Brep ||
                    selectionBoxEnumerator.Current is Part)
                    itemsList.Add(selectionBoxEnumerator.Current);
            }
            return itemsList;
        }

        /// <summary>
        /// A block counts as whole when four corners of its solid's extents, the minimum, the
        /// maximum and two mixed corners, all lie inside the widened box. Any block that passes is
        /// deleted rather than cut.
        /// </summary>
        private static List<ModelObject> GetDeletionSelection(List<ModelObject> selectionSet, AABB boundingBox)
        {
            var deletionItems = new List<ModelObject>();
            foreach (var item in selectionSet)
            {
                Solid itemSolid; 
                if (item is Brep)
                    itemSolid = ((Brep) item).GetSolid();
                else
                    itemSolid = ((Part) item).GetSolid();

                // Despite their names, these are the corners (minX, maxY, minZ) and (maxX, minY,
                // maxZ).
                var maxY = new Point(itemSolid.MinimumPoint.X, itemSolid.MaximumPoint.Y,
                                     itemSolid.MinimumPoint.Z);
                var minY = new Point(itemSolid.MaximumPoint.X, itemSolid.MinimumPoint.Y,
                                     itemSolid.MaximumPoint.Z);
                if (boundingBox.IsInside(itemSolid.MinimumPoint) &&
                    boundingBox.IsInside(itemSolid.MaximumPoint) &&
                    boundingBox.IsInside(maxY) &&
                    boundingBox.IsInside(minY))
                {
                   deletionItems.Add(item);
                }


            }
            return deletionItems;
        }

        /// <summary>
        /// Widens the flat search rectangle in Z by half the plate thickness each way. With a 25
        /// plate, the box spans Z from -12.5 to 12.5.
        /// </summary>
        private static AABB GetBoundingBox(CustomPart primaryPlugin, Point selectionPoint1, Point selectionPoint2)
        {
            var pSelection1 = new Point(selectionPoint1);
            pSelection1.Translate(0.0, 0.0, -_plateThickness*0.5);
            var pSelection2 = new Point(selectionPoint2);
            pSelection2.Translate(0.0, 0.0, _plateThickness*0.5);
            return new AABB(pSelection1, pSelection2);
        }

        /// <summary>
        /// Both lists receive the points in the same order: bottom-left, bottom-right, top-right,
        /// arc apex, top-left.
        /// </summary>
        private static void GetSelectionAreaAndPath(Point pickedPoint, ref Contour selectionAreaPath, ref List<Point> selectionAreaPoints)
        {
            // SelectionArea corners
            var point1 = new Point(pickedPoint.X, pickedPoint.Y);
            // Only X and Y of the picked point are copied, so the outline lies at Z 0. The offsets
            // then move it left by PtHorizOffset and down by PtVertOffset.
            point1.Translate(-_uiData.PtHorizOffset, -_uiData.PtVertOffset, 0.0);
            
            selectionAreaPoints.Add(point1);
            selectionAreaPath.AddContourPoint(new ContourPoint(point1, null));

            // Corner 2
            var point2 = new Point(point1);
            point2.Translate(_uiData.OpeningWidth, 0, 0);
            selectionAreaPoints.Add(point2);
            selectionAreaPath.AddContourPoint(new ContourPoint(point2, null));

            // Corner 3
            var point3 = new Point(point1);
            point3.Translate(_uiData.OpeningWidth, _uiData.RectHeight, 0);
            selectionAreaPoints.Add(point3);
            selectionAreaPath.AddContourPoint(new ContourPoint(point3, null));

            // DimpleCorner
            var point4 = new Point(point3);
            // The apex sits halfway across and OpeningHeight − RectHeight above the rectangle top.
            // With width 20.32 and rect height 10 from (0,0), the apex is at (10.16, 20.32).
            point4.Translate(-_uiData.OpeningWidth * 0.5, _uiData.OpeningHeight - _uiData.RectHeight , 0);
            selectionAreaPoints.Add(point4);
            {
                // An arc-point chamfer on the apex makes the plate edge a curve through it between
                // the two top corners, instead of two straight lines.
                Chamfer chamfer = new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
                selectionAreaPath.AddContourPoint(new ContourPoint(point4,chamfer));
            }

            // Corner 4
            var point5 = new Point(point1);
            point5.Translate(0, _uiData.RectHeight, 0);
            selectionAreaPoints.Add(point5);
            selectionAreaPath.AddContourPoint(new ContourPoint(point5, null));
        }

        /// <summary>
        /// Uses the first Brep or Part child whose WIDTH report property exceeds 0.01. If none
        /// does, the width last read is returned.
        /// </summary>
        private static double GetWallThickness(CustomPart primaryPlugin)
        {
            var modelObjectEnumerator = primaryPlugin.GetChildren();

            double height = 0, width = 0, lenght = 0;
            foreach (ModelObject child in modelObjectEnumerator)
            {
                if (child is Brep || child is Part)
                {
                    GetReportProperties(child, ref height, ref width, ref lenght);
                    // The loop stops at the first usable width, so later children are not queried.
                    if (width > 0.01)
                        break;
                }
            }
            return width;
        }
        /// <summary>
        /// Flags the plate for templates, reports and drawings and sets its custom type to the
        /// translated label.
        /// </summary>
        private static void SetUserProperties(Part plate)
        {
            if (plate == null)
                return;
            plate.SetUserProperty("ShowInTemplates","true");
            plate.SetUserProperty("ShowInReports","true");
            plate.SetUserProperty("ShowInDrawings","true");
            plate.SetUserProperty("CustomType", TxLocalization.GetTranslated("albl_CMU_Wall_Opening"));
            plate.SetUserProperty("CustomType", TxLocalization.GetTranslated("albl_CMU_Wall_Opening"));
        }

        /// <summary>
        /// The locals start at 0, so any property that GetReportProperty does not fill comes back
        /// as 0 to the caller.
        /// </summary>
        private static void GetReportProperties(ModelObject mo, ref double h, ref double w, ref double l)
        {
            double height = 0, width = 0, lenght = 0;
            mo.GetReportProperty("HEIGHT", ref height);
            mo.GetReportProperty("WIDTH", ref width);
            mo.GetReportProperty("LENGTH", ref lenght);
            h = height;
            w = width;
            l = lenght;
        }

        /// <summary>
        /// Draws temporary magenta markers at the picked point and at both search-box corners, plus
        /// a line between the corners, to show where the search box falls.
        /// </summary>
        private static void DrawDebugItems(Point pickedPoint, Point selectionPoint1, Point selectionPoint2)
        {
            // For debugging
            DrawText("0", pickedPoint, new Color(1.0, 0.0, 1.0));
            DrawText("1", selectionPoint1, new Color(1.0, 0.0, 1.0));
            DrawText("2", selectionPoint2, new Color(1.0, 0.0, 1.0));
            DrawLine(selectionPoint1, selectionPoint2, new Color(1.0, 0.0, 1.0));
        }

        private static void DrawText(string text, Point tPoint, Color tColor)
        {
            var graphicsDrawer = new GraphicsDrawer();
            graphicsDrawer.DrawText(tPoint, text, tColor);
        }

        private static void DrawLine(Point p1, Point p2, Color tColor)
        {
            var graphicsDrawer = new GraphicsDrawer();
            graphicsDrawer.DrawLineSegment(new LineSegment(p1, p2), tColor);
        }
    }

    //Constants
    public class Constants
    {
        /// <summary>
        /// BooleanPlate matches the name given to the cutting plate, and CustomTypeUdaValue is the
        /// translation key used for its custom type.
        /// </summary>
        public const string PluginName = "CMU Wall Opening";
        public const string HelpFileName = "ext_cmu_wall_opening"; 
        public const string CustomTypeUdaValue = "albl_CMU_Wall_Opening";
        public const string CreatedByUdaValue = "albl_CMU_Wall_Opening"; 
        public const string BooleanPlate = "CMU_Wall_Opening_boolplate";
    }
}
