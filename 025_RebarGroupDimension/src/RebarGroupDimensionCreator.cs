/*
 * Turns reinforcement picked in a drawing view into dimension lines, marks and notes.
 * CreateStirrupDimIntoView switches the model work plane to the view's display coordinates, then
 * takes one of two paths. One path merges all objects into a single spacing list and draws one
 * stirrup dimension with break notes. The other runs DimensionGroups, which finds the main part
 * and its shape polygons, cuts each reinforcement into RangeGroupData clusters along one axis,
 * groups overlapping ranges into RebarGroupEntity objects, stacks these into non-colliding layers,
 * then completes and draws them. The fields axis, vectorUp, referencePoint, rangeCenterLine,
 * rebarClusterLayerList and customRebarsOutsideRanges carry results between these steps, so the
 * steps must run in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.UI;

using cs_net_lib;
using Tekla.Structures;
using System.Collections;
using System.Drawing;
using Line = Tekla.Structures.Geometry3d.Line;
using Model = Tekla.Structures.Model.Model;
using ModelObject = Tekla.Structures.Model.ModelObject;
using Part = Tekla.Structures.Model.Part;
using Point = Tekla.Structures.Geometry3d.Point;
using Polygon = Tekla.Structures.Model.Polygon;
using Vector = Tekla.Structures.Geometry3d.Vector;
using View = Tekla.Structures.Drawing.View;

namespace RebarGroupDimension
{
    /// <summary>
    /// DimensionGroups clears the layer list and CreateStirrupDimIntoView resets the reference
    /// point when a run starts. customRebarsOutsideRanges and the scaled line settings keep
    /// whatever earlier runs on the same instance left in them.
    /// </summary>
    public class RebarGroupDimensionCreator
    {
        #region Fields

        /// <summary>
        /// Custom-visible rebars (text, drawing object and point list) collected while ranges are
        /// built. An entry whose first point lies inside a range's span is handed to that range and
        /// removed. Whatever remains is completed by CompleteGroups together with the first layer.
        /// </summary>
        private readonly List<CustomRebarInfo> customRebarsOutsideRanges;
        /// <summary>
        /// Unit direction in the view plane along which rebar positions are measured. It is written
        /// through out and ref parameters that alias this field, and directly by
        /// GetCoordSystemOfRebarGroup. The completion and extrema code read it.
        /// </summary>
        private Vector axis;
        /// <summary>
        /// Becomes true once any custom rebar is registered. The range builders scan
        /// customRebarsOutsideRanges only while it is set.
        /// </summary>
        private bool customRebarsOutsideRangesSetFlag;
        private DrawingHandler drawingHandler;
        private Model model;
        /// <summary>
        /// Centre line of the first reinforcement, flattened to Z = 0. GetUpVector projects the
        /// reference point onto it.
        /// </summary>
        private Line rangeCenterLine;
        /// <summary>
        /// Layers built by MoveCollidedRangeGroupEntitiesToLayers. Within one layer no two entities
        /// overlap along the axis.
        /// </summary>
        private List<RebarClusterLayer> rebarClusterLayerList;
        /// <summary>
        /// Insertion point picked by the user. CompleteGroups moves it after each layer, so once
        /// completion has run it no longer equals the picked point.
        /// </summary>
        private Point referencePoint;
        /// <summary>
        /// Unit vector in XY pointing from the reference point towards the rebar centre line.
        /// Layers are pushed along its negative.
        /// </summary>
        private Vector vectorUp;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Every geometry field starts as an empty object rather than null, so the null guard in
        /// CompleteGroups passes until a run assigns real values.
        /// </summary>
        public RebarGroupDimensionCreator()
        {
            // With splitting off, ranges that the tolerance pass leaves ungrouped each become
            // their own entity instead of being cut against overlapping neighbours.
            this.AllowSplittingRanges = false;

            model = new Model();
            drawingHandler = new DrawingHandler();
            axis = new Vector();
            vectorUp = new Vector();
            rangeCenterLine = new Line();
            referencePoint = new Point();
            rebarClusterLayerList = new List<RebarClusterLayer>();
            customRebarsOutsideRanges = new List<CustomRebarInfo>();
            customRebarsOutsideRangesSetFlag = false;

            // Both setting objects start from their defaults. UpdateSettingsDistancesByViewScale
            // later scales DimlineMarkingSetting in place.
            this.BaseSettings = new RebarGroupDimensionBaseSetting();
            this.BaseSettings.Initialize();
            this.DimlineMarkingSetting = new DimLineMarkingSetting();
            this.DimlineMarkingSetting.Initialize();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Read only by CreateClusterLayerGroups, when it handles the ranges left over after
        /// tolerance grouping.
        /// </summary>
        public bool AllowSplittingRanges { get; set; }

        public RebarGroupDimensionBaseSetting BaseSettings { get; set; }

        public DimLineMarkingSetting DimlineMarkingSetting { get; set; }

        /// <summary>
        /// Recreated lazily if the backing field is null; the constructor already fills it.
        /// </summary>
        public DrawingHandler DrawingHandler
        {
            get
            {
                if (this.drawingHandler == null)
                {
                    this.drawingHandler = new DrawingHandler();
                }

                return this.drawingHandler;
            }
        }

        /// <summary>
        /// Father part of the first reinforcement, set by SetPartFromDrawingRebars and read by
        /// GetExtremaOfGroups and SetPartShapePolygons. It keeps its previous value when no father
        /// part is found.
        /// </summary>
        public Part MainPart { get; set; }

        /// <summary>
        /// Same lazy pattern as DrawingHandler. Every work plane switch and every object lookup in
        /// this class goes through this instance.
        /// </summary>
        public Model Model
        {
            get
            {
                if (this.model == null)
                {
                    this.model = new Model();
                }

                return this.model;
            }
        }

        #endregion Properties

        #region Other methods

        /// <summary>
        /// Entry point for one selection. It returns true only when the DimlinesMark path found
        /// combined data and drew it; the layered path always returns false. The reference point is
        /// stored in a field before any geometry is read, because GetUpVector needs it.
        /// </summary>
        public bool CreateStirrupDimIntoView(View view, Point referencePoint, List<ReinforcementLinkObject> reinforcementLinkObjects)
        {
            bool returningValue = false;

            Point pointOut = null;
            List<double> spacingsOut = null;
            AABB extremaOut;
            string tagOut;

            // The current plane is saved so it can be restored at the end. Everything in between
            // reads model coordinates relative to the view's display coordinate system.
            TransformationPlane plane = this.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            this.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            this.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(view.DisplayCoordinateSystem));

            // Used to derive vectorUp as the in-plane perpendicular of the axis: Z cross (ax, ay,
            // 0) is (-ay, ax, 0), which is the axis turned 90 degrees counter-clockwise.
            var zVector = new Vector(0, 0, 1);

            // Must be set before the data gathering below, which computes vectorUp from it.
            this.referencePoint = referencePoint;

            // Get data of reinforcement objects merged into one
            if (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesMark)
            {
                // The out argument is the axis field itself, so the field holds the new axis when
                // the call returns. The same call sorts reinforcementLinkObjects in place along
                // that axis.
                if (this.GetDataOfCombinedGroups(reinforcementLinkObjects, out pointOut, out this.axis, out spacingsOut, out extremaOut, out tagOut))
                {
                    // The entity is built from the vectorUp that GetUpVector produced during data
                    // gathering.
                    var orientationPlacingEntity = new Entities.PluginOrientationPlacingEntity(this.referencePoint, this.axis, this.vectorUp);
                    // The field is then replaced by the perpendicular of the axis, and every later
                    // read of vectorUp sees this value.
                    this.vectorUp = zVector.Cross(this.axis);
                    // After the sort inside GetDataOfCombinedGroups, index 0 is the first object
                    // along the axis. Its drawing object owns the notes.
                    this.CreateStirrupDimWithText(reinforcementLinkObjects[0], view, orientationPlacingEntity, spacingsOut, pointOut, extremaOut, tagOut);
                    returningValue = true;
                }
            }
            else
            {
                // All other annotation types go through the layered pipeline, which draws directly
                // and reports nothing back.
                this.DimensionGroups(view, reinforcementLinkObjects, this.BaseSettings.AnnotationType);
            }

            // Restores the plane saved on entry; all drawing above has run in view coordinates.
            this.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);

            return returningValue;
        }

        /// <summary>
        /// Splits rebars into clusters of equal spacing. The input holds the spacings between
        /// neighbours, so n spacings describe n + 1 rebars with indices 0..n. Spacings are taken
        /// smallest first, and each claims the first run of neighbouring rebars that matches it;
        /// rebars that no run claims become single clusters. Example: spacings 100, 100, 200, 200
        /// give positions 0, 100, 200, 400, 600. The first 100 claims rebars 0, 1 and 2, the second
        /// 100 finds nothing left, and the first 200 claims 3 and 4, giving [[0,1,2],[3,4]].
        /// </summary>
        public List<List<int>> GetIrregularRebarClusters(ArrayList rebarDistanceList)
        {
            List<List<int>> rebarClusters = new List<List<int>>();

            List<double> distancesRounded = new List<double>();
            foreach (object o in rebarDistanceList)
            {
                // Rounding to four decimals stops tiny floating-point differences from splitting
                // equal spacings. The cast throws for any item that is not a boxed double.
                var d = (double) o;
                distancesRounded.Add(Math.Round(d, 4));
            }

            var rebarPositionList = new List<double>();
            double sumPosition = 0.0;
            // Position 0 is the first rebar and each later entry is a cumulative sum, so list
            // indices match rebar indices.
            rebarPositionList.Add(0);
            for (int i = 0; i < distancesRounded.Count; i++)
            {
                double dis = distancesRounded[i];
                sumPosition += dis;
                rebarPositionList.Add(sumPosition);
            }

            var sumDistance = double.MaxValue;
            var found = false;
            List<int> clusterIndexes;

            while (!found)
            {
                // GetSmallestValue overwrites the value it returns with double.MaxValue, so each
                // pass takes the next larger spacing. The loop ends once every spacing has been
                // tried.
                sumDistance = this.GetSmallestValue(ref distancesRounded);

                // A return of double.MaxValue means the list is empty or fully consumed.
                if (Compare.EQ(sumDistance, double.MaxValue))
                {
                    found = true;
                    continue;
                }

                // GetCluster marks claimed positions with double.MaxValue, so a rebar can belong
                // to only one cluster.
                clusterIndexes = this.GetCluster(ref rebarPositionList, sumDistance);

                // A spacing whose rebars were already claimed yields an empty list, which is
                // dropped.
                if (clusterIndexes.Count > 0)
                {
                    rebarClusters.Add(clusterIndexes);
                }
            }

            // Unclaimed rebars become clusters of one. They are appended after the runs, which is
            // why callers sort the result with ClusterComparer.
            for (int i = 0; i < rebarPositionList.Count; i++)
            {
                if (Compare.NE(rebarPositionList[i], double.MaxValue))
                {
                    var rebarCluster = new List<int>();
                    rebarCluster.Add(i);
                    rebarClusters.Add(rebarCluster);
                }
            }

            return rebarClusters;
        }

        /// <summary>
        /// Builds the attributes folder path from the current model's path, with a trailing
        /// backslash. Any exception while reading the model info returns string.Empty instead of
        /// propagating.
        /// </summary>
        public string GetPathToModelAttributesDirectory()
        {
            string returningValue = string.Empty;

            try
            {
                Model testModel = new Model();
                ModelInfo modelInfo = testModel.GetInfo();

                returningValue = modelInfo.ModelPath + "\\attributes\\";
            }
            catch (Exception)
            {
                returningValue = string.Empty;
            }

            return returningValue;
        }

        /// <summary>
        /// Puts all rebars into one cluster. The bound is inclusive because n spacings describe n +
        /// 1 rebars: 4 spacings give the cluster [0, 1, 2, 3, 4].
        /// </summary>
        public List<List<int>> GetRegularRebarClusters(ArrayList rebarDistanceList)
        {
            List<List<int>> rebarClusters = new List<List<int>>();

            List<int> rebarCluster = new List<int>();
            for (int i = 0; i <= rebarDistanceList.Count; i++)
            {
                rebarCluster.Add(i);
            }

            rebarClusters.Add(rebarCluster);

            return rebarClusters;
        }

        /// <summary>
        /// Collects the selected drawing rebar groups, single rebars and rebar sets whose model
        /// objects can still be selected. The view comes from the first accepted object and stays
        /// null when nothing is accepted. Objects from other views are still returned.
        /// </summary>
        public List<ReinforcementBase> GetSelectedRebarGroups(out View view)
        {
            List<ReinforcementBase> reinforcementBases = new List<ReinforcementBase>();

            DrawingObjectSelector ds = this.DrawingHandler.GetDrawingObjectSelector();
            DrawingObjectEnumerator doe = ds.GetSelected();

            view = null;

            foreach (DrawingObject drawingObject in doe)
            {
                if (drawingObject is ReinforcementGroup)
                {
                    var reinforcement = (ReinforcementGroup) drawingObject;
                    if (this.IsValidReinforcementGroup(reinforcement))
                    {
                        if (view == null)
                        {
                            // Only the first valid object sets the view.
                            view = (View) reinforcement.GetView();
                        }

                        reinforcementBases.Add(reinforcement);
                    }
                }
                else if (drawingObject is ReinforcementSingle)
                {
                    var reinforcement = (ReinforcementSingle) drawingObject;
                    if (this.IsValidReinforcementSingle(reinforcement))
                    {
                        if (view == null)
                        {
                            view = (View) reinforcement.GetView();
                        }

                        reinforcementBases.Add(reinforcement);
                    }
                }
                else if (drawingObject is ReinforcementSetGroup)
                {
                    var reinforcement = (ReinforcementSetGroup) drawingObject;
                    if (this.IsValidReinforcementSetGroup(reinforcement))
                    {
                        if (view == null)
                        {
                            view = (View) reinforcement.GetView();
                        }

                        reinforcementBases.Add(reinforcement);
                    }
                }
            }

            return reinforcementBases;
        }

        /// <summary>
        /// A drawing group is valid when a model RebarGroup with its model identifier can be
        /// selected. A null argument gives false.
        /// </summary>
        public bool IsValidReinforcementGroup(ReinforcementGroup drawingGroup)
        {
            bool returningValue = false;

            if (drawingGroup != null)
            {
                RebarGroup rebarGroup = new RebarGroup();
                rebarGroup.Identifier = drawingGroup.ModelIdentifier;
                returningValue = rebarGroup.Select();
            }

            return returningValue;
        }

        /// <summary>
        /// Only the first model identifier of the set is checked, as a SingleRebar. An empty
        /// identifier list gives false.
        /// </summary>
        public bool IsValidReinforcementSetGroup(ReinforcementSetGroup drawingRebarSet)
        {
            bool returningValue = false;

            if (drawingRebarSet != null)
            {
                var modelFathers = drawingRebarSet.GetModelIdentifiers();
                if (modelFathers.Count > 0)
                {
                    SingleRebar modelSingle = new SingleRebar();
                    modelSingle.Identifier = modelFathers[0];
                    if (modelSingle.Select())
                    {
                        returningValue = true;
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Valid when the model single rebar behind the drawing object can be selected.
        /// </summary>
        public bool IsValidReinforcementSingle(ReinforcementSingle drawingSingle)
        {
            bool returningValue = false;

            if (drawingSingle != null)
            {
                SingleRebar modelSingle = new SingleRebar();
                modelSingle.Identifier = drawingSingle.ModelIdentifier;
                if (modelSingle.Select())
                {
                    returningValue = true;
                }
            }

            return returningValue;
        }

        private static RangeGroupData GetNextRangeAlongAxis(Vector axis, List<RangeGroupData> singleRanges, RangeGroupData range, List<RangeGroupData> processedRanges)
        {
            RangeGroupData returningValue = null;

            var endRangeCoeff = axis.Dot(new Vector(range.StartPoint)) + range.TotalWidth();

            var first = true;
            for (int i = 0; i < singleRanges.Count; i++)
            {
                if (first && (processedRanges.Contains(singleRanges[i]) == false))
                {
                    var positionCoeff = axis.Dot(new Vector(singleRanges[i].StartPoint));

                    if (positionCoeff <= endRangeCoeff - 1)
                    {
                        continue;
                    }

                    returningValue = singleRanges[i];
                    first = false;
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Marks are completed first, then placed in the view, then dimension lines are drawn to
        /// the placed marks; each step uses what the one before produced.
        /// </summary>
        private void CompleteExtraMarksAtLayers(View view, RebarClusterLayer layer)
        {
            layer.CompleteExtraMarks(this.BaseSettings);
            layer.PlaceExtraMarks(view, this.BaseSettings);
            layer.DrawDimlinesToExtraMarks(view, this.BaseSettings);
        }

        /// <summary>
        /// Fills in labels, lines and symbols for every layer. After each layer it moves
        /// referencePoint along -vectorUp, so the next layer sits further from the rebars. Custom
        /// rebars outside ranges are completed once, together with the first layer. Example: with
        /// DimLineSpacing Dimension, view scale 20 and FreeSpace 5, each layer moves the reference
        /// point by 100 whatever its labels.
        /// </summary>
        private void CompleteGroups(View view)
        {
            bool createOutsideCustomRebars = false;

            // axis is null when no reinforcement produced a coordinate system, and then nothing is
            // completed.
            if ((axis != null) && (vectorUp != null) && (referencePoint != null))
            {
                foreach (RebarClusterLayer singleRange in this.rebarClusterLayerList)
                {
                    var localHighestOffset = 0.0;

                    var first = true;
                    RebarGroupEntity nearestRebarGroupEntity = null;
                    RangeGroupData nearestRange = null;

                    double vLinesMidPointMovingDistance = 0.0;

                    if (first)
                    {
                        if (this.BaseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
                        {
                            if ((this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border) ||
                                (this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full) ||
                                (this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border) ||
                                (this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full))
                            {
                                // Fills the nearest entity, the nearest range and the moving
                                // distance through its ref arguments, measured from the current
                                // reference point along the axis.
                                singleRange.GetNearestRangesToInsertionPoint(view, ref nearestRebarGroupEntity, ref nearestRange, ref vLinesMidPointMovingDistance, this.referencePoint, this.axis);

                                if ((this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border) ||
                                    (this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full))
                                {
                                    // GroupNumber 0 marks the entity nearest the insertion point
                                    // for radial lines. Any other value looks the entity up by
                                    // that group number instead.
                                    if (this.BaseSettings.GroupNumber == 0)
                                    {
                                        nearestRebarGroupEntity.RadialLinesDrawLinesFlag = true;

                                        singleRange.RebarGroupEntityByGroupNumber = singleRange.NearestRebarGroupEntity;
                                    }
                                    else
                                    {
                                        RebarGroupEntity groupEntity = null;
                                        singleRange.GetRebarGroupEntityByGroupNumber(ref groupEntity, this.BaseSettings.GroupNumber);
                                        groupEntity.RadialLinesDrawLinesFlag = true;
                                    }
                                }
                            }
                        }
                    }

                    foreach (RebarGroupEntity data in singleRange.GroupingRebarDataList)
                    {
                        if (this.BaseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
                        {
                            if ((this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border) ||
                                (this.BaseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full))
                            {
                                // For the Type2 variants, every entity of the layer shares the
                                // moving distance found for the nearest range.
                                data.VLinesMidPointMovingDistance = vLinesMidPointMovingDistance;
                            }
                        }

                        // The entity gets the axis before its labels, lines and symbols are
                        // completed, because all three measure along it.
                        data.SetAxis(axis);

                        // CompleteLabels returns how far the labels reach from the dimension line.
                        // Its absolute value feeds the layer offset below.
                        var localOffset = data.CompleteLabels(view, this.referencePoint, axis, vectorUp, first, this.DimlineMarkingSetting, this.BaseSettings);
                        data.CompleteLines(this.referencePoint, this.axis, vectorUp, this.BaseSettings, this.DimlineMarkingSetting);
                        data.CompleteSymbols(this.referencePoint, this.axis, vectorUp, this.BaseSettings, this.DimlineMarkingSetting);

                        localHighestOffset = Math.Max(localHighestOffset, Math.Abs(localOffset));
                    }

                    // The flag is local to this call, so custom rebars outside ranges are
                    // completed with the first layer only.
                    if (createOutsideCustomRebars == false)
                    {
                        var orientationPlacingEntity = new Entities.PluginOrientationPlacingEntity(this.referencePoint, axis, vectorUp);
                        singleRange.CompleteCustomLabels(view, this.customRebarsOutsideRanges, orientationPlacingEntity, true, this.DimlineMarkingSetting, this.BaseSettings);
                        singleRange.CompleteCustomLines(this.customRebarsOutsideRanges, this.referencePoint, this.axis, vectorUp, this.DimlineMarkingSetting, this.BaseSettings);
                        singleRange.CompleteCustomSymbols(this.customRebarsOutsideRanges, this.referencePoint, this.axis, this.DimlineMarkingSetting);
                        createOutsideCustomRebars = true;
                    }

                    singleRange.CompleteDimensionLines(this.referencePoint, axis, vectorUp, this.BaseSettings);

                    // Layer-level lines and symbols are completed only for the listed
                    // dimension-line annotation types.
                    if ((this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenLeft)
                        || (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRight)
                        || (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesAll)
                        || (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines)
                        || (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines)
                        || (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesAllRadialLines))
                    {
                        singleRange.CompleteLines(this.referencePoint, this.axis, vectorUp, this.BaseSettings, this.DimlineMarkingSetting);
                        singleRange.CompleteSymbols(this.referencePoint, this.axis, this.BaseSettings, this.DimlineMarkingSetting);
                    }

                    // Extra marks are completed, placed and linked only for these annotation
                    // types.
                    if ((this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesAll) ||
                        (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetween) ||
                        (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenLeft) ||
                        (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRight) ||
                        (this.BaseSettings.AnnotationType == AnnotationTypes.DimlinesOnly))
                    {
                        this.CompleteExtraMarksAtLayers(view, singleRange);
                    }

                    // Dimension spacing replaces the label reach with a fixed gap: FreeSpace in
                    // paper units times the view scale. SpaceBelow adds that gap plus the first
                    // line spacing to the reach. Any other spacing type uses the label reach
                    // alone.
                    if (this.BaseSettings.DimLineSpacing == DimLineSpacingType.Dimension)
                    {
                        localHighestOffset = view.Attributes.Scale * this.BaseSettings.FreeSpace;
                    }
                    else if (this.BaseSettings.DimLineSpacing == DimLineSpacingType.SpaceBelow)
                    {
                        var firstLineSpacing = Tools.GetFirstLineSpacingValueByUpVector(this.vectorUp, this.BaseSettings);
                        localHighestOffset += (view.Attributes.Scale * (this.BaseSettings.FreeSpace + firstLineSpacing));
                    }

                    // The move is made on the field itself, so it persists on the instance after
                    // the run.
                    referencePoint -= vectorUp.GetNormal() * localHighestOffset;
                }
            }
        }

        private void CountExtremaPointsByRangeGroupAxis(Reinforcement reinforcement, ref AABB extrema)
        {
            RebarGroup rebarGroup = reinforcement as RebarGroup;
            if (rebarGroup != null)
            {
                rebarGroup.Select();

                Part part = rebarGroup.Father as Part;
                if (part != null)
                {
                    part.Select();
                    Solid solid = part.GetSolid();

                    LineSegment centerline = new LineSegment();
                    this.GetRebarGroupCenterLineOnFirstRebarPoint(rebarGroup, ref centerline);
                    centerline.Point1.Z = 0;
                    centerline.Point2.Z = 0;

                    Vector direction = new Vector(centerline.Point2 - centerline.Point1);
                    Point p1 = centerline.Point1 - direction.GetNormal() * 90000;
                    Point p2 = centerline.Point2 + direction.GetNormal() * 90000;

                    var points = solid.Intersect(p1, p2);

                    double maxDistance = 0;

                    Point point0 = new Point();
                    Point point1 = new Point();
                    for (int i = 0; i < points.Count; i++)
                    {
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (i != j)
                            {
                                Point point_m = points[i] as Point;
                                Point point_n = points[j] as Point;
                                if (point_m != null && point_n != null)
                                {
                                    var distance = Distance.PointToPoint(point_m, point_n);
                                    if (distance > maxDistance)
                                    {
                                        maxDistance = distance;
                                        point0 = point_m;
                                        point1 = point_n;
                                    }
                                }
                            }
                        }
                    }

                    if (Geo.IsPointInLineSegment2D(point0, point1, centerline.Point1) == false)
                    {
                        point0 = centerline.Point1;
                    }

                    if (Geo.IsPointInLineSegment2D(point0, point1, centerline.Point2) == false)
                    {
                        point0 = centerline.Point1;
                    }

                    var centerLineVect = new Vector(centerline.Point2 - centerline.Point1);
                    var lineCoordinate = centerLineVect.GetNormal().Dot(new Vector(centerline.Point1));
                    var pointCoordinate = centerLineVect.GetNormal().Dot(new Vector(point0));

                    if (lineCoordinate < pointCoordinate)
                    {
                        point0 = centerline.Point1;
                    }

                    if (Geo.IsPointInLineSegment2D(centerline.Point1, centerline.Point2, point0))
                    {
                        extrema = new AABB(point0, point1);
                    }
                }
            }
        }

        private void CountExtremaPointsBySingleRebarAxis(Reinforcement reinforcement, Vector vector, ref AABB extrema)
        {
            SingleRebar singleRebar = reinforcement as SingleRebar;
            if (singleRebar != null)
            {
                singleRebar.Select();

                Part part = singleRebar.Father as Part;
                part.Select();
                Solid solid = part.GetSolid();

                var rebarGeometries = singleRebar.GetRebarGeometries(false);
                if (rebarGeometries.Count == 1)
                {
                    var rebarGeometry = rebarGeometries[0] as RebarGeometry;

                    Point pointPosition = rebarGeometry.Shape.Points[0] as Point;

                    Point point0 = pointPosition - vector.GetNormal() * 90000;
                    Point point1 = pointPosition + vector.GetNormal() * 90000;

                    var points = solid.Intersect(point0, point1);

                    double maxDistance = 0;

                    Point p0 = new Point();
                    Point p1 = new Point();
                    for (int i = 0; i < points.Count; i++)
                    {
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (i != j)
                            {
                                Point point_m = points[i] as Point;
                                Point point_n = points[j] as Point;
                                if (point_m != null && point_n != null)
                                {
                                    var distance = Distance.PointToPoint(point_m, point_n);
                                    if (distance > maxDistance)
                                    {
                                        maxDistance = distance;
                                        p0 = point_m;
                                        p1 = point_n;
                                    }
                                }
                            }
                        }
                    }

                    extrema = new AABB(p0, p1);
                }
            }
        }

        /// <summary>
        /// Builds entities and layers from all ranges in four passes. First it gathers the ranges.
        /// Then it merges ranges within the grouping tolerance and splits each merged entity by
        /// interval keys. Then it handles the leftovers: it cuts overlapping neighbours apart when
        /// AllowSplittingRanges is set, otherwise it makes one entity per range. Finally it
        /// distributes the entities to layers. axis, rangeCenterLine and extrema are passed by ref
        /// and come back filled.
        /// </summary>
        private void CreateClusterLayerGroups(List<ReinforcementLinkObject> reinforcementLinkObjects, AnnotationTypes annotationType, ref Vector axis, ref Line rangeCenterLine, ref AABB extrema)
        {
            List<RebarGroupEntity> newGroups = new List<RebarGroupEntity>();
            List<RangeGroupData> allRanges = this.GetRangeGroupDataListFromAllRebarGroups(reinforcementLinkObjects, out axis, out rangeCenterLine,
                                                                                    out extrema);

            // Sorts leftover ranges by position along the axis; only the splitting branch uses it.
            IComparer<RangeGroupData> comparer = new RangeGroupDataComparer(axis);

            foreach (RangeGroupData range in allRanges)
            {
                if (range.IsProcessed == false)
                {
                    var neighbours = new List<RangeGroupData>();
                    neighbours.Add(range);

                    // Each unprocessed range is compared with every other unprocessed one.
                    // Neighbours are therefore collected relative to this range only, not
                    // transitively.
                    foreach (RangeGroupData nextRange in allRanges)
                    {
                        if (nextRange.IsProcessed == false)
                        {
                            if (!range.Equals(nextRange))
                            {
                                // IsRangesInGroupingTolerance returns false unless
                                // IrregularSpacesAsSeparateGroups is set, so without that setting
                                // this pass groups nothing.
                                bool neighbour = this.IsRangesInGroupingTolerance(range, nextRange, axis, this.BaseSettings);
                                if (neighbour)
                                {
                                    neighbours.Add(nextRange);
                                }
                            }
                        }
                    }

                    // A range with no neighbour stays unprocessed and is handled by the leftover
                    // pass below.
                    if (neighbours.Count <= 1) continue;

                    var data = new RebarGroupEntity();
                    foreach (RangeGroupData r in neighbours)
                    {
                        // Each grouped range points back to its entity and is marked processed, so
                        // later iterations skip it.
                        r.BaseRebarGroupEntity = data;
                        r.IsProcessed = true;
                        data.RangeDatas.Add(r);
                        data.SetAxis(axis);
                    }

                    var notSplittedRanges = new List<RangeGroupData>();

                    // SplitGroupEntity may return the entity itself, or several new entities built
                    // from its ranges.
                    var splittedData = this.SplitGroupEntity(ref notSplittedRanges, axis, data);

                    foreach (RebarGroupEntity entity in splittedData)
                    {
                        newGroups.Add(entity);
                    }

                    foreach (RangeGroupData r in notSplittedRanges)
                    {
                        RebarGroupEntity newData  = new RebarGroupEntity();
                        r.BaseRebarGroupEntity = newData;
                        newData.RangeDatas.Add(r);
                        newData.SetAxis(axis);
                        newGroups.Add(newData);
                    }
                }
            }

            // Walking backwards lets RemoveAt delete processed ranges without skipping the next
            // element.
            for (int i = allRanges.Count - 1; i >= 0; i--)
            {
                RangeGroupData r = allRanges[i];

                if (r.IsProcessed)
                {
                    allRanges.RemoveAt(i);
                }
            }

            if (this.AllowSplittingRanges)
            {
                while (allRanges.Count > 0)
                {
                    // The list is sorted again on every pass because splitting removes ranges and
                    // may add a remainder range.
                    allRanges.Sort(comparer);

                    if (allRanges.Count >= 2)
                    {
                        var closestRange0 = allRanges[0];
                        var closestRange1 = allRanges[1];
                        if (closestRange0.IsProcessed == false && closestRange1.IsProcessed == false)
                        {
                            // Positions are projections of the range start points onto the axis;
                            // endPosition0 adds the first range's total width.
                            var pos0 = axis.Dot(new Vector(closestRange0.StartPoint));
                            var endPosition0 = pos0 + closestRange0.TotalWidth();

                            var pos1 = axis.Dot(new Vector(closestRange1.StartPoint));

                            // The second range counts as overlapping when it starts no further
                            // from the first range's start than the first range's width. Example:
                            // the first starts at 0 with width 1000 and the second at 400, so the
                            // two are split. With the second at 1200, the first becomes its own
                            // entity.
                            if (Math.Abs(pos1 - pos0) <= Math.Abs(pos0 - endPosition0))
                            {
                                // SplitOverlappedGroups removes both ranges from allRanges and
                                // adds back the trailing remainder, so the list shrinks.
                                var separatedData = this.SplitOverlappedGroups(closestRange0, closestRange1, axis, ref allRanges);

                                foreach (RebarGroupEntity entity in separatedData)
                                {
                                    newGroups.Add(entity);
                                }
                            }
                            else
                            {
                                // The first range in axis order becomes a single-range entity and
                                // leaves the list.
                                var newData = new RebarGroupEntity();
                                var range = allRanges[0];
                                if (range.IsProcessed == false)
                                {
                                    range.BaseRebarGroupEntity = newData;
                                    range.IsProcessed = true;
                                    newData.RangeDatas.Add(range);
                                    newData.SetAxis(axis);

                                    allRanges.Remove(range);
                                    newGroups.Add(newData);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single remaining range becomes its own entity, and clearing the list
                        // ends the loop.
                        var newData = new RebarGroupEntity();
                        var range = allRanges[0];
                        if (range.IsProcessed == false)
                        {
                            range.BaseRebarGroupEntity = newData;
                            range.IsProcessed = true;
                            newData.RangeDatas.Add(range);
                            newData.SetAxis(axis);
                            allRanges.Clear();

                            newGroups.Add(newData);
                        }
                    }
                }
            }
            else
            {
                // Without splitting, each leftover range simply becomes a single-range entity.
                foreach (RangeGroupData  range in allRanges)
                {
                    var newData = new RebarGroupEntity();
                    if (range.IsProcessed == false)
                    {
                        range.BaseRebarGroupEntity = newData;
                        range.IsProcessed = true;
                        newData.RangeDatas.Add(range);
                        newData.SetAxis(axis);
                        newGroups.Add(newData);
                    }
                }
            }

            // Layers are rebuilt from scratch here, replacing the list that DimensionGroups
            // cleared.
            this.rebarClusterLayerList = this.MoveCollidedRangeGroupEntitiesToLayers(newGroups, annotationType, extrema);

            foreach (RebarClusterLayer layer in this.rebarClusterLayerList)
            {
                // Each layer records which reinforcements its entities refer to before completion
                // starts.
                layer.FillInvolvedReinforcementsInTheLayer();
            }
        }

        /// <summary>
        /// Draws the stirrup dimension for the combined spacing list. It builds the dimension
        /// points from the part extrema and from the breaks between runs of equal spacing, writes a
        /// note at each run and a summary note beyond the last point, then creates the dimension
        /// set. point0 is the first rebar position, and every distance is measured from it along
        /// the axis.
        /// </summary>
        private void CreateStirrupDimWithText(ReinforcementLinkObject reinforcementLinkObject, View view, Entities.PluginOrientationPlacingEntity orientationPlacingEntity, List<double> spacings, Point point0, AABB extrema, string tag)
        {
            ReinforcementBase base0 = null;
            // Nothing is drawn unless the orientation entity is valid.
            if (orientationPlacingEntity != null && orientationPlacingEntity.IsCorrectInstance())
            {
                // The drawing object that matches the link type owns every note.
                if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                {
                    base0 = reinforcementLinkObject.DrawingReinforcementGroup;
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.SingleRebar)
                {
                    base0 = reinforcementLinkObject.DrawingReinforcementSingle;
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                {
                    base0 = reinforcementLinkObject.DrawingReinforcementSetGroup;
                }

                PointList pointList = new PointList();

                // Distance of the reference point from point0 along VectorUp. It becomes the
                // dimension line offset and the height of the summary note.
                var vectorCoordinate = orientationPlacingEntity.VectorUp.Dot(new Vector(orientationPlacingEntity.ReferencePoint - point0));

                // Starts half a spacing before point0, using the first spacing above 10 found
                // after index 0. Example: spacings 150, 150, 200 give -75.
                var firstSpacing = -0.5 * this.GetNextSpacing(0, spacings);
                double minValue = 0.0;
                double maxValue = 0.0;

                var note = string.Empty;
                // minValue and maxValue bound the part along the axis, relative to point0, from
                // the extrema computed while gathering data.
                Tools.FindMinMaxXByExtrema(point0, orientationPlacingEntity.Axis, extrema, out minValue, out maxValue);
                int totalCount = 0;
                // The part start gets its own dimension point unless it lies within 1 of the
                // half-spacing point.
                if (Math.Abs(firstSpacing - minValue) > 1)
                {
                    pointList.Add(new Point(point0 + minValue * orientationPlacingEntity.Axis));
                }

                // If the half-spacing point falls before the part start, it is dropped and the
                // first run starts at the part start instead.
                if (firstSpacing > minValue - 1)
                {
                    pointList.Add(new Point(point0 + firstSpacing * orientationPlacingEntity.Axis));
                }
                else
                {
                    firstSpacing = minValue;
                }

                // GetNextBreakInGroup moves i by ref past the run it consumed, so one pass of this
                // loop handles a whole run, not a single spacing.
                for (int i = 0; i < spacings.Count; i++)
                {
                    // Receives the break count of the run, which becomes the number written into
                    // the run's note.
                    int j = 0;

                    // pointX is the position of the break ending this run, measured from point0
                    // along the axis. totalCount accumulates across runs.
                    var pointX = this.GetNextBreakInGroup(base0, ref i, spacings, out note, ref j, ref totalCount);
                    Point endPoint = new Point();

                    // After the last run the dimension must reach the part end. A break more than
                    // 1 short of maxValue adds both the break and the end; otherwise the break is
                    // clamped to the end.
                    if (i >= spacings.Count)
                    {
                        if (pointX < maxValue - 1)
                        {
                            pointList.Add(new Point(point0 + pointX * orientationPlacingEntity.Axis));
                            pointList.Add(new Point(point0 + maxValue * orientationPlacingEntity.Axis));
                            endPoint = new Point(point0 + pointX * orientationPlacingEntity.Axis);
                        }
                        else
                        {
                            pointList.Add(new Point(point0 + maxValue * orientationPlacingEntity.Axis));
                            pointX = maxValue;
                            endPoint = new Point(point0 + maxValue * orientationPlacingEntity.Axis);
                        }
                    }
                    else
                    {
                        pointList.Add(new Point(point0 + pointX * orientationPlacingEntity.Axis));
                        endPoint = new Point(point0 + pointX * orientationPlacingEntity.Axis);
                    }

                    // Projects the break point onto the line through the reference point along the
                    // axis.
                    var coordinate = orientationPlacingEntity.Axis.GetNormal().Dot(new Vector(endPoint - this.referencePoint));
                    var pointOnRebarGroupAxis = new Point(this.referencePoint + orientationPlacingEntity.Axis.GetNormal() * coordinate);

                    // Offset from the dimension line to the rebar row, flattened to the view
                    // plane. It orients the note and picks the side on which the first line
                    // spacing is taken.
                    var rebarDirVector = new Vector(endPoint - pointOnRebarGroupAxis);
                    rebarDirVector.Z = 0;

                    // A note is drawn only when the run produced text.
                    if (!string.IsNullOrEmpty(note))
                    {
                        var attributes = new List<KeyValuePair<cs_net_lib.Drawings.DrawingMark.AttributeTypes, string>>();

                        // Overrides the Number attribute with the break count of this run.
                        attributes.Add(new KeyValuePair<cs_net_lib.Drawings.DrawingMark.AttributeTypes, string>(cs_net_lib.Drawings.DrawingMark.AttributeTypes.Number, j.ToString()));

                        SingleRebar modelSingleRebar = null;
                        // For rebar sets, the first model single rebar supplies the attribute
                        // values; other types pass null.
                        if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarSet &&
                            reinforcementLinkObject.ModelSingleRebarsFromRebarSet != null &&
                            reinforcementLinkObject.ModelSingleRebarsFromRebarSet.Count > 0)
                        {
                            modelSingleRebar = reinforcementLinkObject.ModelSingleRebarsFromRebarSet[0];
                        }

                        var parameterContent = new Entities.LabelAttributesEntity(true, note, this.BaseSettings.NoteTextProperties, false, string.Empty, string.Empty);
                        parameterContent.OverridenTextAttributies = attributes;
                        var textToPut = new MarkData(base0, parameterContent, modelSingleRebar, 0);

                        List<MarkData> textToPutList = new List<MarkData>();
                        textToPutList.Add(textToPut);

                        var phrase = Tools.CreateMarkStructure(view, textToPutList, true, false, this.BaseSettings.PlaceNoteTextPositionNumberType, this.BaseSettings) as TypingBoxStructureComposite;
                        var axisDir = Tools.CountVectorFromAxisAndSetting(orientationPlacingEntity.Axis, rebarDirVector, this.BaseSettings);

                        // The first line spacing is in paper units, hence the multiplication by
                        // the view scale.
                        double firstMarkLineSpacing = Tools.GetFirstLineSpacingValueByUpVector(rebarDirVector, this.BaseSettings);
                        firstMarkLineSpacing *= view.Attributes.Scale;

                        // The axis term puts the note at the middle of the run: firstSpacing -75
                        // and pointX 525 give 0.5 * 450 = 225 from point0. The last term shifts
                        // the note along -rebarDirVector by the scaled first line spacing.
                        Point pointOnRebar = new Point(point0.X, orientationPlacingEntity.ReferencePoint.Y, 0);
                        pointOnRebar += point0 + 0.5 * (firstSpacing + pointX) * orientationPlacingEntity.Axis - rebarDirVector.GetNormal() * firstMarkLineSpacing;

                        phrase.SetDirection(axisDir);
                        Tools.PrepareNotesInPhrase(ref phrase, view, pointOnRebar, this.BaseSettings);
                        Tools.DrawNotePhrase(phrase);
                    }

                    // The next run starts where this one ended.
                    firstSpacing = pointX;
                }

                // A sorted copy is used only to find the farthest point along the axis; pointList
                // keeps insertion order for the dimension set.
                List<Point> pointsForBorderDim = new List<Point>();

                foreach (Point p in pointList)
                {
                    pointsForBorderDim.Add(p);
                }

                IComparer<Point> comparer = new PointsComparer(orientationPlacingEntity.Axis);
                pointsForBorderDim.Sort(comparer);

                // The summary text is "15." followed by the tag with {0} replaced by totalCount.
                // For example, totalCount 12 with the tag "A {0} B" gives "15.A 12 B".
                string noteLeft = Convert.ToString(15);
                noteLeft = noteLeft + "." + string.Format(tag, totalCount);

                SingleRebar modelRebar = null;
                if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarSet &&
                    reinforcementLinkObject.ModelSingleRebarsFromRebarSet != null &&
                    reinforcementLinkObject.ModelSingleRebarsFromRebarSet.Count > 0)
                {
                    modelRebar = reinforcementLinkObject.ModelSingleRebarsFromRebarSet[0];
                }

                var parameterContentLeft = new Entities.LabelAttributesEntity(true, noteLeft, this.BaseSettings.NoteTextProperties, false, string.Empty, string.Empty);
                var textToPutLeft = new MarkData(base0, parameterContentLeft, modelRebar, 0);

                List<MarkData> textToPutListLeft = new List<MarkData>();
                textToPutListLeft.Add(textToPutLeft);

                var phraseLeft = Tools.CreateMarkStructure(view, textToPutListLeft, true, false, this.BaseSettings.PlaceNoteTextPositionNumberType, this.BaseSettings) as TypingBoxStructureComposite;
                var placingPoint = new Point();
                // Placed 25 paper units, scaled by the view, beyond the last point along the axis,
                // at the dimension line's offset along VectorUp.
                placingPoint += pointsForBorderDim[pointsForBorderDim.Count - 1] + 25 * view.Attributes.Scale * orientationPlacingEntity.Axis + vectorCoordinate * orientationPlacingEntity.VectorUp;
                phraseLeft.SetDirection(orientationPlacingEntity.Axis);
                Tools.PrepareNotesInPhrase(ref phraseLeft, view, placingPoint, this.BaseSettings);
                Tools.DrawNotePhrase(phraseLeft);

                // Overall dimension
                this.BaseSettings.AttributesForDimLine.Placing.Placing = DimensionSetBaseAttributes.Placings.Free;
                // Placing was forced to Free on the shared settings object just above, so that
                // change stays for later dimension lines. Any exception from creating the set is
                // caught and discarded, leaving the notes drawn without the dimension.
                try
                {
                    var straightDimensionSetHandler = new StraightDimensionSetHandler();
                    straightDimensionSetHandler.CreateDimensionSet(view, pointList, orientationPlacingEntity.VectorUp, vectorCoordinate, this.BaseSettings.AttributesForDimLine);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Layered pipeline, where order matters. The main part must be known before its shape
        /// polygons are cached in Tools. Those polygons must exist before extrema are computed
        /// while layers are built. Distances are scaled by the view before completion uses them.
        /// </summary>
        private void DimensionGroups(View view, List<ReinforcementLinkObject> reinforcementLinkObjects, AnnotationTypes anno)
        {
            // Passed by ref and replaced inside CreateClusterLayerGroups; the initial empty box is
            // not read.
            var extrema = new AABB();
            this.rebarClusterLayerList.Clear();
            this.SetPartFromDrawingRebars(reinforcementLinkObjects);
            this.SetPartShapePolygons(this.MainPart);
            // ref axis passes the field itself, so the field holds the axis when the call returns.
            this.CreateClusterLayerGroups(reinforcementLinkObjects, anno, ref axis, ref this.rangeCenterLine, ref extrema);
            this.UpdateSettingsDistancesByViewScale(view.Attributes.Scale);
            this.CompleteGroups(view);
            this.DrawGroups(view);
        }

        /// <summary>
        /// Each entity of a layer is drawn before that layer's own dimension lines and marks.
        /// </summary>
        private void DrawGroups(View view)
        {
            foreach (RebarClusterLayer layer in this.rebarClusterLayerList)
            {
                foreach (RebarGroupEntity entity in layer.GroupingRebarDataList)
                {
                    entity.Draw(view, this.BaseSettings, this.DimlineMarkingSetting);
                }

                layer.Draw(view, this.BaseSettings, this.DimlineMarkingSetting);
            }
        }

        /// <summary>
        /// Takes the axis from the first rebar group in the list, else the first rebar set, else
        /// the first single rebar, whatever their order in the list. The X axis of that object's
        /// coordinate system is flattened to Z = 0 and normalised. When no coordinate system comes
        /// back, axis is left as passed in.
        /// </summary>
        private void GetAxisOfFirstReinforcement(List<ReinforcementLinkObject> reinforcementLinkObjects, ref Vector axis, ref LineSegment centerline)
        {
            if (reinforcementLinkObjects != null)
            {
                ReinforcementLinkObject firstRebarGroup = this.GetFirstReinforcementWithRebarGroup(reinforcementLinkObjects);
                ReinforcementLinkObject firstReinforcementSet = this.GetFirstReinforcementWithReinforcementSetGroup(reinforcementLinkObjects);
                ReinforcementLinkObject firstSingleRebar = this.GetFirstReinforcementWithSingleRebar(reinforcementLinkObjects);

                CoordinateSystem coordSystem = null;
                if (firstRebarGroup != null)
                {
                    coordSystem = this.GetCoordSystemOfReinforcement(firstRebarGroup, ref centerline);
                }
                else if (firstReinforcementSet != null)
                {
                    coordSystem = this.GetCoordSystemOfReinforcement(firstReinforcementSet, ref centerline);
                }
                else if (firstSingleRebar != null)
                {
                    coordSystem = this.GetCoordSystemOfReinforcement(firstSingleRebar, ref centerline);
                }

                if (coordSystem != null)
                {
                    axis = coordSystem.AxisX;
                    axis.Z = 0;
                    axis.Normalize();
                }
            }
        }

        /// <summary>
        /// Collects the first run of neighbouring positions whose gap equals distance within 0.26
        /// and returns their indices. Every claimed position is overwritten with double.MaxValue,
        /// which excludes it from later calls. Only one run is taken per call; the first mismatch
        /// after a match ends it.
        /// </summary>
        private List<int> GetCluster(ref List<double> rebarPositionList, double distance)
        {
            List<int> returningValue = new List<int>();

            bool add = false;
            double lastValue = 0.0;
            var endCluster = false;
            double rounding = 0.26;

            for (int i = 0; i < rebarPositionList.Count; i++)
            {
                double valuePosition = rebarPositionList[i];

                if (endCluster == false)
                {
                    // Compares the gap from the previous position with the wanted spacing.
                    // lastValue holds the previous position as it was read, before any overwrite.
                    if (Compare.LE(Math.Abs(Math.Abs(valuePosition - lastValue) - distance), rounding))
                    {
                        // The first match also claims the previous rebar, because a gap belongs to
                        // two rebars.
                        if (!add)
                        {
                            returningValue.Add(i - 1);
                            rebarPositionList[i - 1] = double.MaxValue;
                        }

                        returningValue.Add(i);
                        rebarPositionList[i] = double.MaxValue;
                        add = true;
                    }
                    else
                    {
                        // A mismatch after a match closes the run; later positions are only read
                        // to keep lastValue moving.
                        if (add)
                        {
                            endCluster = true;
                            add = false;
                        }
                    }
                }

                lastValue = valuePosition;
            }

            return returningValue;
        }

        /// <summary>
        /// Method counts possible collision between entity and others in list.
        /// </summary>
        private List<RebarGroupEntity> GetColidedRangeGroupEntityToEntity(RebarGroupEntity entity, List<RebarGroupEntity> listEntity)
        {
            var returningValue = new List<RebarGroupEntity>();

            if (entity != null && listEntity.Count != 0)
            {
                foreach (RebarGroupEntity e in listEntity)
                {
                    if (!entity.Equals(e) && !e.ProcessedFlag && Math.Abs(e.BorderMin - entity.BorderMin) <
                        Math.Abs(entity.BorderMin - entity.BorderMax))
                    {
                        returningValue.Add(e);
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Builds a plan coordinate system at the group's start point. X runs from start to end
        /// with Z removed, and Y is X turned 90 degrees counter-clockwise. This overwrites the axis
        /// field itself, and axisXLineSegment runs from the start point to the end point.
        /// </summary>
        private CoordinateSystem GetCoordSystemOfRebarGroup(RebarGroup rebarGroup, ref LineSegment axisXLineSegment)
        {
            CoordinateSystem returningValue = null;

            if (rebarGroup != null)
            {
                axis = new Vector(rebarGroup.EndPoint - rebarGroup.StartPoint);
                axis.Z = 0;
                axis.Normalize();

                var axis2 = new Vector(-axis.Y, axis.X, 0.0);
                returningValue = new CoordinateSystem(rebarGroup.StartPoint, axis, axis2);
                axisXLineSegment = new LineSegment(rebarGroup.StartPoint, rebarGroup.EndPoint);
            }

            return returningValue;
        }

        /// <summary>
        /// Dispatches by reinforcement type; a rebar set uses its first model single rebar. Returns
        /// null for null input, an empty set or any other type.
        /// </summary>
        private CoordinateSystem GetCoordSystemOfReinforcement(ReinforcementLinkObject reinforcementLinkObject, ref LineSegment axisXLineSegment)
        {
            CoordinateSystem returningValue = null;

            if (reinforcementLinkObject != null)
            {
                if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                {
                    var rebarGroup = reinforcementLinkObject.ModelRebarGroup;
                    returningValue = this.GetCoordSystemOfRebarGroup(rebarGroup, ref axisXLineSegment);
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                {
                    if ((reinforcementLinkObject.ModelSingleRebarsFromRebarSet != null) &&
                        (reinforcementLinkObject.ModelSingleRebarsFromRebarSet.Count > 0))
                    {
                        var singleRebar = reinforcementLinkObject.ModelSingleRebarsFromRebarSet[0];
                        returningValue = this.GetCoordSystemOfSingleRebar(singleRebar, ref axisXLineSegment);
                    }
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.SingleRebar)
                {
                    var singleRebar = reinforcementLinkObject.ModelSingleRebar;
                    returningValue = this.GetCoordSystemOfSingleRebar(singleRebar, ref axisXLineSegment);
                }
            }

            return returningValue;
        }

        /// <summary>
        /// For a single rebar, the X axis is perpendicular in plan to its longest leg: a leg along
        /// X gives an axis along Y. When that perpendicular has zero length, the global X and Y
        /// axes at the first shape point are used. Otherwise the origin moves from the first shape
        /// point towards the last by their plan distance, and the returned segment runs from the
        /// origin along the unnormalised axis.
        /// </summary>
        private CoordinateSystem GetCoordSystemOfSingleRebar(SingleRebar singleRebar, ref LineSegment axisXLineSegment)
        {
            CoordinateSystem returningValue = null;

            if (singleRebar != null)
            {
                var rebarGeometries = singleRebar.GetRebarGeometries(false);
                if (rebarGeometries.Count > 0)
                {
                    RebarGeometry rebarGeometry = rebarGeometries[0] as RebarGeometry;
                    if (rebarGeometry != null)
                    {
                        LineSegment segment = new LineSegment();
                        this.GetLongestRebarGeometrySide2D(rebarGeometry, ref segment);

                        Vector segmentVector = new Vector(segment.Point2 - segment.Point1);
                        Vector axis = new Vector(-segmentVector.Y, segmentVector.X, segmentVector.Z);
                        axis.Z = 0;

                        if (Compare.EQ(axis.GetLength(), 0))
                        {
                            returningValue = new CoordinateSystem(rebarGeometry.Shape.Points[0] as Point, new Vector(1, 0, 0), new Vector(0, 1, 0));
                            axisXLineSegment = new LineSegment(rebarGeometry.Shape.Points[0] as Point, (rebarGeometry.Shape.Points[0] as Point) + new Vector(1, 0, 0));
                        }
                        else
                        {
                            Point p0 = (rebarGeometry.Shape.Points[0] as Point);
                            Point p1 = (rebarGeometry.Shape.Points[rebarGeometry.Shape.Points.Count - 1] as Point);
                            var pLength = Geo.GetDistanceBeetveenTwoPoints2D(p0, p1);
                            Vector vector = new Vector(new Point(p1 - p0));
                            Point pOrigin = p0 + vector.GetNormal() * pLength;

                            returningValue = new CoordinateSystem(pOrigin, axis, segmentVector);
                            axisXLineSegment = new LineSegment(pOrigin, pOrigin + axis);
                        }
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Builds the polyline of a customised visible rebar. It copies the longest rebar in
        /// [startRebarIndex, endRebarIndex) and moves the copy so it lies customPosition of the way
        /// from the first rebar to the last, with distances measured from the line through the
        /// first rebar. Example: the last rebar 1000 from that line, customPosition 0.3 and the
        /// longest rebar at distance 0 give a shift of 300.
        /// </summary>
        private List<Point> GetCustomizedRebarPoints(List<List<Point>> rebarsPoints, int startRebarIndex, int endRebarIndex, double customPosition, Point startPoint, Point endPoint, bool createNormalVector)
        {
            Point p0 = rebarsPoints[startRebarIndex][0];
            Point p1 = rebarsPoints[startRebarIndex][rebarsPoints[startRebarIndex].Count - 1];
            // For a closed shape whose first and last points coincide, the second-to-last point is
            // used so the line has a direction.
            if (p0.Equals(p1) && rebarsPoints[0].Count > 2)
            {
                p1 = rebarsPoints[startRebarIndex][rebarsPoints[startRebarIndex].Count - 2];
            }

            Line line = new Line(p0, p1);

            Point pt = new Point(rebarsPoints[endRebarIndex][0]);
            var distToLine = Distance.PointToLine(pt, line);
            int maxLengthRebar = this.GetIndexOfLongestRebarFromList(rebarsPoints, startRebarIndex, endRebarIndex);
            var dist = Distance.PointToLine(rebarsPoints[maxLengthRebar][0], line);
            // Target distance from the first rebar. Subtracting the longest rebar's own distance
            // gives the remaining move.
            var shiftLength = distToLine * customPosition;
            var distToShift = shiftLength - dist;

            Line groupLine = new Line(startPoint, endPoint);

            Vector normal = null;

            // With createNormalVector the move is perpendicular in plan to startPoint–endPoint;
            // otherwise it runs along that direction.
            if (createNormalVector)
            {
                normal = new Vector(-groupLine.Direction.Y, groupLine.Direction.X, groupLine.Direction.Z);
            }
            else
            {
                normal = groupLine.Direction;
            }

            // Normalize with a length argument scales the direction to distToShift.
            normal.Normalize(distToShift);
            List<Point> points = new List<Point>();
            // Each point is copied before translation, so the source geometry is not moved.
            for (int i = 0; i < rebarsPoints[maxLengthRebar].Count; i++)
            {
                Point p = new Point(rebarsPoints[maxLengthRebar][i].X, rebarsPoints[maxLengthRebar][i].Y, rebarsPoints[maxLengthRebar][i].Z);
                p.Translate(normal.X, normal.Y, normal.Z);
                points.Add(p);
            }

            return points;
        }

        private List<Point> GetCustomizedRebarPoints(Reinforcement reinforcement, int startRebarIndex, int endRebarIndex, double customPosition, Point startPoint, Point endPoint, bool createNormalVector)
        {
            List<Point> points = new List<Point>();

            if (reinforcement != null)
            {
                var rebarGeometries = reinforcement.GetRebarGeometries(false);
                if (startRebarIndex >= 0 &&
                    startRebarIndex < rebarGeometries.Count &&
                    endRebarIndex >= 0 &&
                    endRebarIndex < rebarGeometries.Count &&
                    startRebarIndex <= endRebarIndex)
                {
                    ArrayList sideBeginRebarPoints = (rebarGeometries[startRebarIndex] as RebarGeometry).Shape.Points;
                    ArrayList sideEndRebarPoints = (rebarGeometries[endRebarIndex] as RebarGeometry).Shape.Points;

                    Point p0 = (sideBeginRebarPoints[0] as Point);
                    Point p1 = (sideBeginRebarPoints[sideBeginRebarPoints.Count - 1] as Point);
                    if (p0.Equals(p1) && sideBeginRebarPoints.Count > 2)
                    {
                        p1 = (sideBeginRebarPoints[sideBeginRebarPoints.Count - 2] as Point);
                    }

                    Line line = new Line(p0, p1);

                    Point pt = new Point(sideEndRebarPoints[0] as Point);
                    var distToLine = Distance.PointToLine(pt, line);

                    double longestRebarLength = double.MinValue;
                    int maxLengthRebar = startRebarIndex;
                    for (int i = startRebarIndex; i < endRebarIndex; i++)
                    {
                        RebarGeometry rebarGeometry = rebarGeometries[i] as RebarGeometry;
                        var length = Distance.PointToPoint(rebarGeometry.Shape.Points[0] as Point, rebarGeometry.Shape.Points[rebarGeometry.Shape.Points.Count - 1] as Point);
                        if (length > longestRebarLength)
                        {
                            maxLengthRebar = i;
                            longestRebarLength = length;
                        }
                    }

                    RebarGeometry rebarGeometryMaximumLength = rebarGeometries[maxLengthRebar] as RebarGeometry;
                    var distToLine0 = Distance.PointToLine(rebarGeometryMaximumLength.Shape.Points[0] as Point, line);
                    var shiftLength = distToLine * customPosition;

                    var distToShift = shiftLength - distToLine0;

                    Line groupLine = new Line(startPoint, endPoint);

                    Vector normal = null;

                    if (createNormalVector)
                    {
                        normal = new Vector(-groupLine.Direction.Y, groupLine.Direction.X, groupLine.Direction.Z);
                    }
                    else
                    {
                        normal = groupLine.Direction;
                    }

                    normal.Normalize(distToShift);

                    for (int i = 0; i < rebarGeometryMaximumLength.Shape.Points.Count; i++)
                    {
                        Point p = new Point(rebarGeometryMaximumLength.Shape.Points[i] as Point);
                        p.Translate(normal.X, normal.Y, normal.Z);
                        points.Add(p);
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Merges all link objects into one spacing list along the axis for the DimlinesMark path.
        /// point becomes the first rebar of the first object along the axis, and tag the format
        /// text of the summary note. Gaps between consecutive rebar groups are inserted as extra
        /// spacings. Returns true as soon as the list holds at least one object.
        /// </summary>
        private bool GetDataOfCombinedGroups(List<ReinforcementLinkObject> reinforcementLinkObjects, out Point point, out Vector axis, out List<double> spacings, out AABB extrema, out string tag)
        {
            bool returningValue = false;

            point = null;
            axis = null;

            spacings = new List<double>();
            extrema = new AABB();

            tag = null;

            if ((reinforcementLinkObjects != null) && (reinforcementLinkObjects.Count > 0))
            {
                // MainPart must be set before the next call computes extrema.
                this.SetPartFromDrawingRebars(reinforcementLinkObjects);

                // Only the out values and the side effects are used here: axis, centre line,
                // extrema, vectorUp and custom rebars. The range list itself is discarded.
                this.GetRangeGroupDataListFromAllRebarGroups(reinforcementLinkObjects, out axis, out this.rangeCenterLine, out extrema);

                IComparer<ReinforcementLinkObject> comparer = new ReinforcementLinkObjectComparer(axis);
                // Sorting along the axis makes the spacings come out in order along the dimension
                // line.
                reinforcementLinkObjects.Sort(comparer);

                // Running distance from point to the last rebar appended so far.
                var stirruOffsetDistance = 0.0;
                var dist2 = 0.0;

                foreach (ReinforcementLinkObject rebarGroupLinkObject in reinforcementLinkObjects)
                {
                    var stirrupVector = 0.0;

                    if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                    {
                        if (rebarGroupLinkObject.ModelRebarGroup != null)
                        {
                            var rebarGroup = rebarGroupLinkObject.ModelRebarGroup;

                            // Positive when the group runs along the axis, negative when its end
                            // point comes first along it.
                            stirrupVector = axis.Dot(new Vector(rebarGroup.EndPoint - rebarGroup.StartPoint));

                            // The first group fixes point at its first rebar along the axis,
                            // shifted by FromPlaneOffset along the axis, and supplies the tag.
                            if (point == null)
                            {
                                if (stirrupVector > 0)
                                {
                                    point = new Point(rebarGroup.StartPoint + (rebarGroup.FromPlaneOffset * axis));
                                }
                                else
                                {
                                    point = new Point(rebarGroup.EndPoint + (rebarGroup.FromPlaneOffset * axis));
                                }

                                // Spiral groups take the rounds text, all others the pieces text.
                                // {0} is later filled with the total count.
                                if (rebarGroup.StirrupType == RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_SPIRAL)
                                {
                                    tag = rebarGroup.Name + " " + "{0}" + " " + this.BaseSettings.TextPartRounds;
                                }
                                else
                                {
                                    tag = rebarGroup.Name + " " + "{0}" + " " + this.BaseSettings.TextPartPieces;
                                }
                            }
                            else
                            {
                                if (stirrupVector > 0)
                                {
                                    // Gap from the last appended rebar to this group's first
                                    // rebar. Example: the first group ends 400 from point and this
                                    // one starts at 700, so 300 is inserted.
                                    dist2 = axis.Dot(new Vector(rebarGroup.StartPoint + rebarGroup.FromPlaneOffset * axis - point)) - stirruOffsetDistance;
                                }
                                else
                                {
                                    dist2 = axis.Dot(new Vector(rebarGroup.EndPoint + rebarGroup.FromPlaneOffset * axis - point)) - stirruOffsetDistance;
                                }

                                // A gap of 1 or less is not added as a spacing, but the running
                                // distance still moves by it.
                                if (dist2 > 1)
                                {
                                    spacings.Add(dist2);
                                }

                                stirruOffsetDistance += dist2;
                            }

                            // The spacings of a reversed group are appended in reverse order, so
                            // the list always runs along the axis.
                            if (stirrupVector > 0)
                            {
                                for (int i = 0; i < rebarGroup.Spacings.Count; i++)
                                {
                                    dist2 = (double) rebarGroup.Spacings[i];
                                    spacings.Add(dist2);
                                    stirruOffsetDistance += dist2;
                                }
                            }
                            else
                            {
                                for (int i = rebarGroup.Spacings.Count - 1; i > -1; i--)
                                {
                                    dist2 = (double) rebarGroup.Spacings[i];
                                    spacings.Add(dist2);
                                    stirruOffsetDistance += dist2;
                                }
                            }
                        }
                    }
                    else if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                    {
                        // For a rebar set, the spacings come from the geometry of its single
                        // rebars. No gap to earlier objects is inserted and the running distance
                        // is not advanced.
                        if ((rebarGroupLinkObject.ModelSingleRebarsFromRebarSet != null) && (rebarGroupLinkObject.ModelSingleRebarsFromRebarSet.Count > 0))
                        {
                            ArrayList rebarList = new ArrayList();
                            foreach (SingleRebar modelSingle in rebarGroupLinkObject.ModelSingleRebarsFromRebarSet)
                            {
                                rebarList.Add(modelSingle.GetSingleRebar(0, false));
                            }

                            var allRebarPoints = Tools.GetRebarGeometryPoints(rebarList);

                            var spacingList = Tools.GetSpacingFromRebarGeometries(allRebarPoints);
                            foreach (double val in spacingList)
                            {
                                var val2 = val;
                                spacings.Add(val2);
                            }

                            // Compares the first points of the last and first rebars along the
                            // axis to decide which end comes first.
                            stirrupVector = axis.Dot(new Vector(allRebarPoints[allRebarPoints.Count - 1][0] - allRebarPoints[0][0]));

                            if (point == null)
                            {
                                if (stirrupVector > 0)
                                {
                                    point = new Point(allRebarPoints[0][0]);
                                }
                                else
                                {
                                    point = new Point(allRebarPoints[allRebarPoints.Count - 1][0]);
                                }
                            }

                            // The tag comes from the set's first single rebar and overwrites any
                            // earlier tag.
                            tag = rebarGroupLinkObject.ModelSingleRebarsFromRebarSet[0].Name + " " + "{0}" + " " + this.BaseSettings.TextPartPieces;
                        }
                    }

                    returningValue = true;
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Fills partExtrema with the bounding points of the main part's solid, after passing them
        /// through SetPlane with the given coordinate system. For the part-intersect counting
        /// types, each end is then replaced by the shape or opening polygon vertex beyond that end
        /// of the range segment that lies nearest the dimension line. Other counting types keep the
        /// bounding points.
        /// </summary>
        private void GetExtremaOfGroups(Part mainPart, CoordinateSystem coordSystem, LineSegment rangeLineSegment, ref AABB partExtrema, ExtremaCountType extremaCountingMethodType)
        {
            if (mainPart != null && coordSystem != null && rangeLineSegment != null && rangeLineSegment.Point1 != null && rangeLineSegment.Point2 != null)
            {
                var entriePolygons = new List<Polygon>();
                var finalyPoints = new List<Point>();
                SetPlane setPlane = new SetPlane(new Model());
                setPlane.Begin(coordSystem);

                var partSolid = mainPart.GetSolid();
                var frontBottomRight = partSolid.MaximumPoint;
                var toBackTopLeft = partSolid.MinimumPoint;

                setPlane.AddPoints(new Point[] { toBackTopLeft, frontBottomRight });

                setPlane.End();

                partExtrema.MinPoint = toBackTopLeft;
                partExtrema.MaxPoint = frontBottomRight;

                if (extremaCountingMethodType == ExtremaCountType.GroupDirectionPartIntersect)
                {
                    // Tools.ShapePolygon must already hold the outer contour from
                    // SetPartShapePolygons.
                    entriePolygons.Add(Tools.ShapePolygon);

                    finalyPoints = this.GetNearestShapePointsToPointsAndDimline(rangeLineSegment, entriePolygons, this.referencePoint, this.axis, partExtrema);

                    // Only a full pair of points replaces the ends; otherwise the bounding points
                    // stay.
                    if (finalyPoints.Count == 2)
                    {
                        partExtrema.MinPoint = finalyPoints[0];
                        partExtrema.MaxPoint = finalyPoints[1];
                        return;
                    }
                }
                else if (extremaCountingMethodType == ExtremaCountType.GroupDirectionPartIntersectOpenings)
                {
                    // Openings come from the same Tools cache, also filled in
                    // SetPartShapePolygons.
                    entriePolygons.AddRange(Tools.OpeningPolygons);

                    finalyPoints = this.GetNearestShapePointsToPointsAndDimline(rangeLineSegment, entriePolygons, this.referencePoint, this.axis, partExtrema);

                    if (finalyPoints.Count == 2)
                    {
                        partExtrema.MinPoint = finalyPoints[0];
                        partExtrema.MaxPoint = finalyPoints[1];
                    }
                }

                return;
            }

            return;
        }

        /// <summary>
        /// Returns the first RebarGroup item, or null. Once an item is found, later items are
        /// skipped.
        /// </summary>
        private ReinforcementLinkObject GetFirstReinforcementWithRebarGroup(List<ReinforcementLinkObject> itemList)
        {
            var returninValue = default(ReinforcementLinkObject);

            foreach (ReinforcementLinkObject item in itemList)
            {
                if (returninValue != null || item.ReinforcementType != ReinforcementType.RebarGroup) continue;
                returninValue = item;
            }

            return returninValue;
        }

        /// <summary>
        /// Same pattern for the first rebar set item.
        /// </summary>
        private ReinforcementLinkObject GetFirstReinforcementWithReinforcementSetGroup(List<ReinforcementLinkObject> itemList)
        {
            var returningValue = default(ReinforcementLinkObject);

            foreach (ReinforcementLinkObject item in itemList)
            {
                if (returningValue != null || item.ReinforcementType != ReinforcementType.RebarSet) continue;
                returningValue = item;
            }

            return returningValue;
        }

        /// <summary>
        /// Same pattern for the first single rebar item.
        /// </summary>
        private ReinforcementLinkObject GetFirstReinforcementWithSingleRebar(List<ReinforcementLinkObject> itemList)
        {
            var returningValue = default(ReinforcementLinkObject);

            foreach (ReinforcementLinkObject item in itemList)
            {
                if (returningValue != null || item.ReinforcementType != ReinforcementType.SingleRebar) continue;
                returningValue = item;
            }

            return returningValue;
        }

        /// <summary>
        /// Returns the index, within [startRebarIndex, endRebarIndex), of the rebar whose first and
        /// last points are farthest apart. The end index itself is never examined, and equal start
        /// and end indices return startRebarIndex.
        /// </summary>
        private int GetIndexOfLongestRebarFromList(List<List<Point>> rebarPointsList, int startRebarIndex,
                                                     int endRebarIndex)
        {
            double longestSpacing = double.MinValue;
            int returningValue = startRebarIndex;

            for (int i = startRebarIndex; i < endRebarIndex; i++)
            {
                var length = Distance.PointToPoint(rebarPointsList[i][0], rebarPointsList[i][rebarPointsList[i].Count - 1]);
                if (length > longestSpacing)
                {
                    returningValue = i;
                    longestSpacing = length;
                }
            }

            return returningValue;
        }

        private int GetIndexOfSmallestValue(List<double> list)
        {
            int index = -1;
            double distance = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            {
                var val = list[i];
                if (val < distance)
                {
                    distance = val;
                    index = i;
                }
            }

            return index;
        }

        /// <summary>
        /// First-fit placement. Returns the first layer in which the entity's span [BorderMin,
        /// BorderMax] overlaps no other entity, or null so that the caller opens a new layer. The
        /// test is inclusive, so touching spans collide: [0, 500] and [500, 800] collide, while [0,
        /// 500] and [501, 800] do not.
        /// </summary>
        private RebarClusterLayer GetLayerToPlaceEntity(RebarGroupEntity entity, List<RebarClusterLayer> layerList)
        {
            RebarClusterLayer returningValue = null;

            List<int> numbers = new List<int>();

            for (int index = 0; index < layerList.Count; index++)
            {
                RebarClusterLayer layer = layerList[index];
                var collided = false;
                foreach (RebarGroupEntity groupEntity in layer.GroupingRebarDataList)
                {
                    if (entity != groupEntity)
                    {
                        if (!(groupEntity.BorderMin > entity.BorderMax) && !(groupEntity.BorderMax < entity.BorderMin))
                        {
                            collided = true;
                        }
                    }
                }

                if (!collided)
                {
                    numbers.Add(index);
                }
            }

            if (numbers.Count > 0)
            {
                returningValue = layerList[numbers[0]];
            }

            return returningValue;
        }

        /// <summary>
        /// Picks the longest consecutive leg of the shape, measured in plan. The strict comparison
        /// keeps the first of equal legs. A shape with fewer than two points leaves longestSide
        /// unchanged.
        /// </summary>
        private void GetLongestRebarGeometrySide2D(RebarGeometry rebarGeometry, ref LineSegment longestSide)
        {
            if (rebarGeometry != null)
            {
                ArrayList points = rebarGeometry.Shape.Points;
                double distance = double.MinValue;

                if (points.Count >= 2)
                {
                    for (int i = 0; i < points.Count - 1; i++)
                    {
                        Point n0 = points[i] as Point;
                        Point n1 = points[i + 1] as Point;
                        var getDistance = Geo.GetDistanceBeetveenTwoPoints2D(n0, n1);

                        if (Compare.GT(getDistance, distance))
                        {
                            distance = getDistance;
                            longestSide = new LineSegment(n0, n1);
                        }
                    }
                }
            }
        }

        private LineSegment GetNearestRebarGroupAxisIntersectionWithPartShape(RebarGroup rebarGroup, Part part)
        {
            LineSegment returningValue = null;

            if (rebarGroup != null && part != null)
            {
                var shape = this.GetPartShapePolygon(part);

                var cs = rebarGroup.GetCoordinateSystem();
                LineSegment rebarGroupLs = new LineSegment(cs.Origin, cs.Origin + cs.AxisX);

                Line rebarGroupLine = new Line(rebarGroupLs);
                List<LineSegment> shapeLineSegments = Tools.ConvertPolygonToLineSegments(shape);
                List<Point> interesections = new List<Point>();

                foreach (LineSegment ls in shapeLineSegments)
                {
                    List<Point> intpoints = new List<Point>();
                    if (Intersect.IntersectLineToLineSegment2D(rebarGroupLine, ls, ref intpoints) == true)
                    {
                        foreach (Point point in intpoints)
                        {
                            interesections.Add(point);
                        }
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// For each end of the range segment, finds the polygon vertex beyond that end that is
        /// closest to the dimension line through dimensionLineReferencePoint. Only vertices at or
        /// beyond the reference point along vectorUp qualify. A side with no vertex beyond its end
        /// falls back to the matching partExtrema point. A side whose candidates all fail the
        /// vectorUp test adds nothing, so fewer than two points can come back.
        /// </summary>
        private List<Point> GetNearestShapePointsToPointsAndDimline(LineSegment rangeGroupReferenceLineSegment, List<Polygon> shapePolygons, Point dimensionLineReferencePoint, Vector dimensionLineVector, AABB partExtrema)
        {
            List<Point> returningValue = new List<Point>();
            if (rangeGroupReferenceLineSegment != null && shapePolygons != null && dimensionLineReferencePoint != null && dimensionLineVector != null)
            {
                LineSegment referenceLineSegment = new LineSegment();

                var rangeGroupReferencePointList = new List<Point>();
                rangeGroupReferencePointList.Add(rangeGroupReferenceLineSegment.Point1);
                rangeGroupReferencePointList.Add(rangeGroupReferenceLineSegment.Point2);
                // Ordering the segment ends along the dimension vector makes Point1 the low end
                // and Point2 the high end.
                PointsComparer comparer = new PointsComparer(dimensionLineVector);
                rangeGroupReferencePointList.Sort(comparer);
                referenceLineSegment.Point1 = rangeGroupReferencePointList[0];
                referenceLineSegment.Point2 = rangeGroupReferencePointList[1];

                // The projections of the two ends onto the dimension direction are the bounds the
                // vertices are tested against.
                var dotMinimum = dimensionLineVector.GetNormal().Dot(new Vector(referenceLineSegment.Point1));
                var dotMaximum = dimensionLineVector.GetNormal().Dot(new Vector(referenceLineSegment.Point2));

                List<Point> pointsMin = new List<Point>();
                List<Point> pointsMax = new List<Point>();

                foreach (Polygon polygon in shapePolygons)
                {
                    foreach (Point p in polygon.Points)
                    {
                        var pValue = dimensionLineVector.GetNormal().Dot(new Vector(p));

                        // A vertex is a low-side candidate when it lies at or before the low end,
                        // and a high-side candidate when it lies at or after the high end. It can
                        // be both only when the two ends project to the same value.
                        if (Compare.LE(pValue, dotMinimum))
                        {
                            pointsMin.Add(p);
                        }

                        if (Compare.GE(pValue, dotMaximum))
                        {
                            pointsMax.Add(p);
                        }
                    }
                }

                if (pointsMin.Count > 0)
                {
                    // The sort order decides which vertex wins ties, because the strict less-than
                    // keeps the first of equally distant ones.
                    PointsComparer comp = new PointsComparer(dimensionLineVector * -1);
                    pointsMin.Sort(comp);

                    var minimum = double.MaxValue;
                    Point nearest = null;
                    foreach (Point p in pointsMin)
                    {
                        var distance = Distance.PointToLine(p, new Line(dimensionLineReferencePoint, dimensionLineVector));
                        if (Compare.LT(distance, minimum))
                        {
                            var dotReferencePoint = this.vectorUp.GetNormal().Dot(new Vector(this.referencePoint));
                            var dotCurrentPoint = this.vectorUp.GetNormal().Dot(new Vector(p));

                            // Vertices behind the reference point along vectorUp are skipped.
                            if (Compare.GE(dotCurrentPoint, dotReferencePoint))
                            {
                                minimum = distance;
                                nearest = new Point(p);
                            }
                        }
                    }

                    if (nearest != null)
                    {
                        returningValue.Add(nearest);
                    }
                }
                else
                {
                    returningValue.Add(partExtrema.MinPoint);
                }

                if (pointsMax.Count > 0)
                {
                    PointsComparer comp = new PointsComparer(dimensionLineVector);
                    pointsMax.Sort(comp);

                    var minimum = double.MaxValue;
                    Point nearest = null;
                    foreach (Point p in pointsMax)
                    {
                        var distance = Distance.PointToLine(p, new Line(dimensionLineReferencePoint, dimensionLineVector));
                        if (Compare.LT(distance, minimum))
                        {
                            var dotReferencePoint = this.vectorUp.GetNormal().Dot(new Vector(this.referencePoint));
                            var dotCurrentPoint = this.vectorUp.GetNormal().Dot(new Vector(p));

                            if (Compare.GE(dotCurrentPoint, dotReferencePoint))
                            {
                                minimum = distance;
                                nearest = new Point(p);
                            }
                        }
                    }

                    if (nearest != null)
                    {
                        returningValue.Add(nearest);
                    }
                }
                else
                {
                    returningValue.Add(partExtrema.MaxPoint);
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Walks one run of equal spacing from index and returns the break position after the run,
        /// measured from the first rebar. index advances by ref past the run and curentCount gets
        /// the run's break count. totalCount grows by bars per bundle times that count, and
        /// textAttributies gets the run's note. Example: spacings 150, 150, 150, 300, 300 from
        /// index 0 walk the 150 run until 300 differs by more than 1; index ends at 4, the count at
        /// 2 and the return value at 450 + 75 = 525.
        /// </summary>
        private double GetNextBreakInGroup(ReinforcementBase reinforcement, ref int index, List<double> spacings, out string textAttributies, ref int curentCount, ref int totalCount)
        {
            double moveDistance = 0.0;
            double distance = 0.0;
            double dist1 = 0.0;
            double dist2 = 0.0;
            double bundleSpace = 0.0;
            double nextBundleSpace = 0.0;

            // Bundle size at the start of the run; later positions must match it to stay in the
            // run. bundleSpace is added to the run spacing passed to the note.
            int countInCluster = this.GetNumberOfBarsInBundle(index, spacings, out bundleSpace);
            int clusterCountByBreak = 0;

            textAttributies = string.Empty;

            // moveDistance starts as the position of the rebar at index.
            for (int i = 0; i < index; i++)
            {
                dist2 = spacings[i];
                moveDistance += dist2;
            }

            while (index < spacings.Count)
            {
                nextBundleSpace = 0.0;

                int barsInBundle = this.GetNumberOfBarsInBundle(index, spacings, out nextBundleSpace);
                if (barsInBundle == countInCluster)
                {
                    // Steps over the spacings inside the bundle, so index lands on the spacing
                    // after it.
                    for (int j = 0; j < countInCluster - 1; j++)
                    {
                        moveDistance += spacings[index + j];
                    }

                    index += countInCluster - 1;
                    if (index < spacings.Count)
                    {
                        dist2 = spacings[index];
                    }
                    else
                    {
                        dist2 = 0.0;
                    }

                    // The first spacing reached fixes the run spacing that every later spacing is
                    // compared with.
                    if (distance <= 0.0)
                    {
                        distance = dist2;
                    }
                }

                // Reaching the last spacing closes the run. A bundle size of 1 adds one more count
                // and the run spacing. Half a spacing is then added past the last rebar, and index
                // moves past the end.
                if (index >= (spacings.Count - 1))
                {
                    clusterCountByBreak++;

                    if (countInCluster == 1)
                    {
                        clusterCountByBreak++;
                        moveDistance += distance;
                    }

                    textAttributies = Tools.ConstructSpecialMarkNoteString(reinforcement, clusterCountByBreak, countInCluster, distance + bundleSpace, this.BaseSettings);

                    curentCount = clusterCountByBreak;
                    totalCount = totalCount + countInCluster * clusterCountByBreak;

                    moveDistance += 0.5 * distance;
                    index++;
                    return moveDistance;
                }

                // A spacing that differs from the run spacing by more than 1, or a change in
                // bundle size, ends the run. A larger spacing puts the break half a run spacing
                // further on. When the spacing lies between a smaller following spacing and the
                // run spacing, the position advances by the spacing less half the following one.
                // Otherwise half the following spacing is taken back.
                if ((Math.Abs(dist2 - distance) > 1) || (barsInBundle != countInCluster))
                {
                    dist1 = this.GetNextSpacing(index + 1, spacings);
                    if (dist2 > distance)
                    {
                        index++;
                        clusterCountByBreak++;

                        moveDistance += 0.5 * distance;
                    }
                    else if ((dist1 < dist2) && (dist2 < distance))
                    {
                        index++;
                        clusterCountByBreak++;

                        moveDistance += dist2 - 0.5 * dist1;
                    }
                    else
                    {
                        moveDistance -= 0.5 * dist1;
                    }

                    textAttributies = Tools.ConstructSpecialMarkNoteString(reinforcement, clusterCountByBreak, countInCluster, distance + bundleSpace, this.BaseSettings);

                    curentCount = clusterCountByBreak;
                    totalCount = totalCount + countInCluster * clusterCountByBreak;
                    return moveDistance;
                }

                // Same spacing and same bundle size, so this rebar joins the run.
                index++;
                clusterCountByBreak++;
                moveDistance += dist2;
            }

            return moveDistance;
        }

        /// <summary>
        /// Returns the first spacing above 10 strictly after index, or 10000 when none follows.
        /// Example: spacings 5, 150, 200 with index 0 give 150.
        /// </summary>
        private double GetNextSpacing(int index, List<double> spacings)
        {
            for (int i = index + 1; i < spacings.Count; i++)
            {
                if (spacings[i] > 10)
                {
                    return spacings[i];
                }
            }

            return 10000;
        }

        /// <summary>
        /// Counts a bundle starting at index. The spacings up to and including the first one above
        /// 10 belong to it; the result is their number plus one, and bundleSpace is their sum.
        /// Example: 5, 5, 150 from index 0 gives 4 and 160, a plain 150 gives 2 and 150, and an
        /// index past the end gives 1 and 0.
        /// </summary>
        private int GetNumberOfBarsInBundle(int index, List<double> spacings, out double bundleSpace)
        {
            int returningValue = 1;
            bundleSpace = 0.0;

            var processFlag = true;

            for (int i = index; i < spacings.Count; i++)
            {
                if (processFlag)
                {
                    if (spacings[i] > 10)
                    {
                        processFlag = false;
                    }

                    bundleSpace = bundleSpace + spacings[i];
                    returningValue++;
                }
            }

            return returningValue;
        }

        private void GetPartExtremaOfReinforcementGroup(ReinforcementGroup reinforcementGroup, ref AABB partExtrema)
        {
            RebarGroup modelGroup = new RebarGroup();
            modelGroup.Identifier = reinforcementGroup.ModelIdentifier;
            modelGroup.Select();

            modelGroup = cs_net_lib.Model.ConvertToExactSpacingsDistribution(modelGroup);

            Part mainPart = Model.SelectModelObject(modelGroup.Father.Identifier) as Part;
            if (mainPart != null)
            {
                Solid solid = mainPart.GetSolid();
                partExtrema = partExtrema + solid.MaximumPoint;
                partExtrema = partExtrema + solid.MinimumPoint;
            }
        }

        private void GetPartExtremaOfReinforcementSingle(ReinforcementSingle reinforcementSingle, ref AABB partExtrema)
        {
            SingleRebar modelSingle = new SingleRebar();
            modelSingle.Identifier = reinforcementSingle.ModelIdentifier;
            modelSingle.Select();

            Part mainPart = Model.SelectModelObject(modelSingle.Father.Identifier) as Part;
            if (mainPart != null)
            {
                Solid solid = mainPart.GetSolid();
                partExtrema = partExtrema + solid.MaximumPoint;
                partExtrema = partExtrema + solid.MinimumPoint;
            }
        }

        private Polygon GetPartShapePolygon(Part part)
        {
            Polygon polygonShape = null;
            if (part != null)
            {
                Solid solid = part.GetSolid();
                CoordinateSystem cs = new CoordinateSystem();
                Point point1 = cs.Origin + cs.AxisX;
                Point point2 = cs.Origin + cs.AxisY;
                ArrayList points = Intersect.IntersectAllFaces(solid, cs.Origin, point1, point2);
                if (points != null && points.Count > 0)
                {
                    ArrayList pointSet = points[0] as ArrayList;
                    if (pointSet != null)
                    {
                        List<Point> pointList = new List<Point>();

                        foreach (Point p in pointSet)
                        {
                            pointList.Add(p);
                        }

                        polygonShape = Geo.ConvertPolygonFromListPoint(pointList);
                    }
                }
            }

            return polygonShape;
        }

        /// <summary>
        /// Builds the range data of every link object along one axis. Both callers pass the axis
        /// field as the out argument, so each assignment here also updates this.axis before
        /// GetExtremaOfGroups reads it; it is first set to null, then to the found axis. The centre
        /// line argument aliases its field in the same way. Side effects: vectorUp is recomputed,
        /// the list is sorted in place, and custom rebars are registered.
        /// </summary>
        private List<RangeGroupData> GetRangeGroupDataListFromAllRebarGroups(List<ReinforcementLinkObject> reinforcementLinkObjects, out Vector axis, out  Line rangeCenterLine, out AABB extrema)
        {
            var returningValue = new List<RangeGroupData>();
            axis = null;
            extrema = new AABB();
            rangeCenterLine = new Line();

            if (extrema != null)
            {
                var rangeCenterLineSegment = new LineSegment();
                this.GetAxisOfFirstReinforcement(reinforcementLinkObjects, ref axis, ref rangeCenterLineSegment);

                rangeCenterLine = new Line(rangeCenterLineSegment);

                if (axis != null)
                {
                    if (rangeCenterLineSegment != null)
                    {
                        // Dropping Z keeps the centre line in the view plane, matching the
                        // flattened axis.
                        rangeCenterLine = new Line(new Point(rangeCenterLineSegment.Point1.X, rangeCenterLineSegment.Point1.Y, 0.0), new Point(rangeCenterLineSegment.Point2.X, rangeCenterLineSegment.Point2.Y, 0.0));
                        // Needs this.referencePoint to be set already; CreateStirrupDimIntoView
                        // sets it first.
                        this.vectorUp = this.GetUpVector(rangeCenterLine, this.referencePoint);

                        // Coordinate system at the centre line start, with X along the axis and Y
                        // along vectorUp, used to express the part extrema.
                        var coordSystem = new CoordinateSystem(rangeCenterLineSegment.Point1, axis, this.vectorUp);
                        this.GetExtremaOfGroups(this.MainPart, coordSystem, rangeCenterLineSegment, ref extrema, this.BaseSettings.ExtremaCountingMethodType);
                    }

                    IComparer<ReinforcementLinkObject> comparer = new ReinforcementLinkObjectComparer(axis);
                    // Sorting the caller's list along the axis makes the ranges come out ordered
                    // by object position.
                    reinforcementLinkObjects.Sort(comparer);

                    List<RangeGroupData> rangesInnerTemporary = new List<RangeGroupData>();

                    foreach (ReinforcementLinkObject rebarGroupLinkObject in reinforcementLinkObjects)
                    {
                        rangesInnerTemporary = new List<RangeGroupData>();

                        if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                        {
                            rangesInnerTemporary = this.GetRangeGroupDataListFromRebarGroup(rebarGroupLinkObject.ModelRebarGroup, rebarGroupLinkObject.DrawingReinforcementGroup, axis, extrema);
                        }

                        if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                        {
                            // The set's drawing visibility decides which rebars are shown, or
                            // whether a custom rebar is built instead.
                            rangesInnerTemporary = this.GetRangeGroupDataListFromRebarSet(rebarGroupLinkObject.DrawingReinforcementSetGroup, rebarGroupLinkObject.ModelSingleRebarsFromRebarSet, rebarGroupLinkObject.DrawingReinforcementSetGroup.Attributes.ReinforcementVisibility, axis, extrema);
                        }

                        if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.SingleRebar)
                        {
                            rangesInnerTemporary = this.GetRangeGroupDataListFromSingleRebar(rebarGroupLinkObject.ModelSingleRebar, rebarGroupLinkObject.DrawingReinforcementSingle, extrema);
                        }

                        returningValue.AddRange(rangesInnerTemporary);
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Cuts one rebar group into ranges, one per spacing cluster. The start is the group's
        /// first rebar along the axis, moved back to that rebar's lowest extent on the axis. Zero
        /// spacings are dropped, cumulative positions are built, and each cluster becomes a
        /// RangeGroupData with its count, mean spacing and visible rebars. Custom visible rebars
        /// found in the drawing are registered first, then attached to the range that spans them.
        /// </summary>
        private List<RangeGroupData> GetRangeGroupDataListFromRebarGroup(RebarGroup modelRangeGroup, ReinforcementGroup drawingRangeGroup, Vector axis, AABB extrema)
        {
            var returningValue = new List<RangeGroupData>();

                var rebarIndexes = new List<int>();
                var rebarPositions = new List<Point>();

                // The helper returns either a List<int> of visible rebar indices or a List<Point>
                // describing a custom-placed rebar. Its runtime type decides which list gets
                // filled.
                object obj = cs_net_lib.Drawings.GetVisibleRebarPositionsFromReinforcementGroup(drawingRangeGroup, axis);
                if (obj.GetType().Equals(typeof(List<int>)))
                {
                    rebarIndexes.AddRange(obj as List<int>);
                }
                else if (obj.GetType().Equals(typeof(List<Point>)))
                {
                    rebarPositions.AddRange(obj as List<Point>);
                }

                var rebarPosition = string.Empty;
                // A custom rebar is registered with the group's position number as its text.
                if (rebarPositions.Count > 0)
                {
                    rebarPosition = " ";
                    Tools.GetRebarPositionNumber(modelRangeGroup, ref rebarPosition);
                    var outsideRebar = new CustomRebarInfo();
                    outsideRebar.RebarText = rebarPosition;
                    outsideRebar.DrawingReinforcement = drawingRangeGroup;
                    outsideRebar.RebarGeometry = rebarPositions;
                    this.customRebarsOutsideRanges.Add(outsideRebar);
                    this.customRebarsOutsideRangesSetFlag = true;
                }

                var visibleIndexList = new List<int>();

                Point pointToReturn = null;
                var direction = axis.Dot(new Vector(modelRangeGroup.EndPoint - modelRangeGroup.StartPoint));
                rebarPosition = string.Empty;
                Tools.GetRebarPositionNumber(modelRangeGroup, ref rebarPosition);
                double dot = 0;
                // The first rebar along the axis is index 0 when the group runs along the axis,
                // otherwise the last index.
                var rebarIndex = direction > 0 ? 0 : modelRangeGroup.GetNumberOfRebars() - 1;
                RebarGeometry rebGeo = modelRangeGroup.GetSingleRebar(rebarIndex, false);
                double maximumDot = double.MaxValue;
                // Keeps the smallest projection of the shape points. With points at 20, 20 and 35
                // along the axis from the start, the range starts 20 along the axis.
                foreach (Point p in rebGeo.Shape.Points)
                {
                    Vector vSideP;
                    if (direction > 0)
                    {
                        vSideP = new Vector(p - modelRangeGroup.StartPoint);
                    }
                    else
                    {
                        vSideP = new Vector(p - modelRangeGroup.EndPoint);
                    }

                    dot = axis.Dot(vSideP);
                    if (dot < maximumDot)
                    {
                        maximumDot = dot;
                    }
                }

                if (direction > 0)
                {
                    pointToReturn = new Point(modelRangeGroup.StartPoint + (maximumDot * axis));
                }
                else
                {
                    pointToReturn = new Point(modelRangeGroup.EndPoint + (maximumDot * axis));
                }

                List<double> spacingCoefficientList = new List<double>();
                {
                    var coefficientDistance = 0.0;
                    spacingCoefficientList.Add(0.0);

                    ArrayList spacingList = new ArrayList();
                    for (int i = 0; i < modelRangeGroup.Spacings.Count; i++)
                    {
                        var spacing = (double)modelRangeGroup.Spacings[i];
                        // Zero spacings would put rebars at the same position, so they are left
                        // out before clustering.
                        if (Compare.NE(spacing, 0))
                        {
                            spacingList.Add(spacing);
                        }
                    }

                    // Cumulative positions indexed by rebar: spacings 100, 100, 200, 200 give 0,
                    // 100, 200, 400, 600.
                    for (int i = 0; i < spacingList.Count; i++)
                    {
                        var d = (double)spacingList[i];
                        coefficientDistance += d;
                        spacingCoefficientList.Add(coefficientDistance);
                    }

                    List<List<int>> rebarClusters = new List<List<int>>();

                    var isItRegularRebarDistribution = false;

                    if (this.BaseSettings.IrregularSpacesAsSeparateGroups)
                    {
                        rebarClusters = this.GetIrregularRebarClusters(spacingList);
                        IComparer<List<int>> comparer = new ClusterComparer();
                        // Irregular clusters come back unordered, so they are sorted before ranges
                        // are built.
                        rebarClusters.Sort(comparer);
                    }
                    else
                    {
                        rebarClusters = this.GetRegularRebarClusters(spacingList);
                        isItRegularRebarDistribution = true;
                    }

                    foreach (List<int> rebarCluster in rebarClusters)
                    {
                        // Cluster [3, 4] over the positions above gives start 400, end 600, width
                        // 200 and unitSpacing 200. A cluster of one gets unitSpacing 0.
                        var curentCoefficient = spacingCoefficientList[rebarCluster[0]];
                        var endCoefficient = spacingCoefficientList[rebarCluster[rebarCluster.Count - 1]];
                        var width = Math.Abs(endCoefficient - curentCoefficient);

                        var unitSpacing = 0.0;
                        if (rebarCluster.Count > 1)
                        {
                            unitSpacing = width / (rebarCluster.Count - 1);
                        }

                        var x = new Point();
                        x = new Point(pointToReturn + spacingCoefficientList[rebarCluster[0]] * axis.GetNormal());

                        var parameterContent = new Entities.MarkContentPropertyParameters(rebarCluster.Count, unitSpacing, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, rebarPosition, modelRangeGroup.Size);
                        var data = new RangeGroupData(x, parameterContent, extrema, modelRangeGroup.GetRebarGeometries(true),
                                                       this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, isItRegularRebarDistribution);
                        data.DrawingReinforcement = drawingRangeGroup;
                        data.ReinforcementIdentifier = modelRangeGroup.Identifier;
                        data.ReinforcementType = RangeReinforcementRebarType.RebarGroup;
                        data.FatherPartIdentifier = modelRangeGroup.Father.Identifier;

                        // A regular range also keeps the complete spacing list.
                        if (isItRegularRebarDistribution)
                        {
                            var sl = new List<double>();
                            foreach (object value in spacingList)
                            {
                                var dist = (double)value;
                                sl.Add(dist);
                            }

                            data.RebarSpacingForRegularEntity = sl;
                        }

                        // An invalid instance is skipped and leaves no range for that cluster.
                        if (data.IsCorrectInstance())
                        {
                            visibleIndexList.Clear();
                            // Visible rebars are converted from group indices to positions inside
                            // the cluster: visible indices 0 and 4 with cluster [3, 4] give [1].
                            for (int i = 0; i < rebarCluster.Count; i++)
                            {
                                if (rebarIndexes.Contains(rebarCluster[i]))
                                {
                                    visibleIndexList.Add(i);
                                }
                            }

                            data.SetVisibleRebarPositions(visibleIndexList);

                            if (this.customRebarsOutsideRangesSetFlag)
                            {
                                // Walking backwards lets RemoveAt drop attached entries without
                                // skipping any. Every registered entry is tested, not only this
                                // group's.
                                for (int i = this.customRebarsOutsideRanges.Count - 1; i >= 0; i--)
                                {
                                    CustomRebarInfo singleRebar = this.customRebarsOutsideRanges[i];
                                    Point referencePoint = singleRebar.RebarGeometry[0];
                                    if (referencePoint != null)
                                    {
                                        var coefficientReference = axis.GetNormal().Dot(new Vector(referencePoint));
                                        var coefficientCurrent = axis.GetNormal().Dot(new Vector(data.StartPoint));

                                        // A custom rebar is attached when its first point projects
                                        // into [start, start + TotalWidth] of this range.
                                        if (Compare.GE(coefficientReference, coefficientCurrent))
                                        {
                                            if (Compare.LE(coefficientReference, (coefficientCurrent + data.TotalWidth())))
                                            {
                                                data.SetCustomVisibleRebarPosition(axis, referencePoint);
                                                this.customRebarsOutsideRanges.RemoveAt(i);
                                            }
                                        }
                                    }
                                }
                            }

                            returningValue.Add(data);
                        }
                    }

                    return returningValue;
                }
        }

        /// <summary>
        /// Cuts a rebar set into ranges the same way as a rebar group. The spacings come from the
        /// single rebars' geometry, and the start is the first point of the first rebar along the
        /// axis. Each cluster takes its position number, size, identifier and father part from its
        /// own first single rebar, while every range receives all the geometries.
        /// </summary>
        private List<RangeGroupData> GetRangeGroupDataListFromRebarSet(ReinforcementSetGroup drawingReinformcentSetGroup, List<SingleRebar> modelSingleRebarsFromRebarSet, ReinforcementBase.ReinforcementVisibilityTypes rebarVisibility, Vector axis, AABB extrema)
        {
            var returningValue = new List<RangeGroupData>();

            var singleRebars = new List<SingleRebar>();
            ArrayList rebarList = new ArrayList();
            foreach (SingleRebar singleRebar in modelSingleRebarsFromRebarSet)
            {
                // Each single rebar is selected so that its properties and geometry are loaded.
                singleRebar.Select();
                singleRebars.Add(singleRebar);
                rebarList.Add(singleRebar.GetSingleRebar(0, false));
            }

            var rebarIndexes = new List<int>();
            var singleRebar1 = modelSingleRebarsFromRebarSet[0];

            var first = false;
            var rebarPoints = Tools.GetRebarGeometryPoints(rebarList);

            // Standard visibility is turned into indices directly. Customized instead builds one
            // shifted copy of the longest rebar and leaves the index list empty.
            if (rebarVisibility != ReinforcementBase.ReinforcementVisibilityTypes.Customized)
            {
                // first is false, so First, Last and the middle options count from index 0, not
                // from the other end.
                rebarIndexes = this.GetVisibleRebarPositionsFromReinforcementGroup(singleRebars.Count, rebarVisibility, first);
            }
            else
            {
                var rebarPosition = string.Empty;
                var startPoint = rebarPoints[0][0];
                var endPoint = rebarPoints[rebarPoints.Count - 1][0];
                var endIndex = singleRebars.Count - 1;
                // The customised rebar is shifted along the direction from the first rebar to the
                // last, by ReinforcementCustomPosition times their distance.
                var points = this.GetCustomizedRebarPoints(rebarPoints, 0, endIndex, drawingReinformcentSetGroup.ReinforcementCustomPosition, startPoint, endPoint, false);
                if (points.Count > 0)
                {
                    rebarPosition = " ";
                    Tools.GetRebarPositionNumber(singleRebar1, ref rebarPosition);
                    var outsideData = new CustomRebarInfo();
                    outsideData.RebarText = rebarPosition;
                    outsideData.DrawingReinforcement = drawingReinformcentSetGroup;
                    outsideData.RebarGeometry = points;
                    this.customRebarsOutsideRanges.Add(outsideData);
                    this.customRebarsOutsideRangesSetFlag = true;
                }
            }

            var spacings = Tools.GetSpacingFromRebarGeometries(rebarPoints);

            Point pointToReturn = new Point();
            var coeff = 0.0;
            if (rebarPoints != null)
            {
                var firstRebarPoints = rebarPoints[0];
                var lastRebarPoints = rebarPoints[rebarPoints.Count - 1];

                if (firstRebarPoints != null && lastRebarPoints != null)
                {
                    // Negative when the last rebar comes first along the axis; the start is then
                    // the last rebar's first point.
                    coeff = axis.Dot(new Vector(lastRebarPoints[0] - firstRebarPoints[0]));
                    if (coeff > 0)
                    {
                        pointToReturn = new Point(firstRebarPoints[0]);
                    }
                    else
                    {
                        pointToReturn = new Point(lastRebarPoints[0]);
                    }
                }
            }

            List<double> spacingCoefficientList = new List<double>();
            var coefficientDistance = 0.0;
            spacingCoefficientList.Add(0.0);

            foreach (double spacing in spacings)
            {
                coefficientDistance += spacing;
                spacingCoefficientList.Add(coefficientDistance);
            }

            List<List<int>> rebarClusters = new List<List<int>>();

            var isItRegularRebarDistribution = false;

            if (this.BaseSettings.IrregularSpacesAsSeparateGroups)
            {
                rebarClusters = this.GetIrregularRebarClusters(spacings);

                IComparer<List<int>> comparer = new ClusterComparer();
                rebarClusters.Sort(comparer);
            }
            else
            {
                rebarClusters = this.GetRegularRebarClusters(spacings);
                isItRegularRebarDistribution = true;
            }

            foreach (List<int> rebarCluster in rebarClusters)
            {
                var currentCoefficient = spacingCoefficientList[rebarCluster[0]];
                var endCoefficient = spacingCoefficientList[rebarCluster[rebarCluster.Count - 1]];
                var width = Math.Abs(endCoefficient - currentCoefficient);

                var unitSpacing = 0.0;
                if (rebarCluster.Count > 1)
                {
                    unitSpacing = width / (rebarCluster.Count - 1);
                }

                var x = new Point(pointToReturn + spacingCoefficientList[rebarCluster[0]] * axis.GetNormal());

                var rebarPosition = string.Empty;
                Tools.GetRebarPositionNumber(singleRebars[rebarCluster[0]], ref rebarPosition);
                var parameterContent = new Entities.MarkContentPropertyParameters(rebarCluster.Count, unitSpacing, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, rebarPosition, singleRebars[rebarCluster[0]].Size);
                var data = new RangeGroupData(x, parameterContent, extrema, rebarList, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, isItRegularRebarDistribution);
                data.DrawingReinforcement = drawingReinformcentSetGroup;
                // Ranges from sets are tagged as single rebar ranges, since their identifiers
                // point to single rebars.
                data.ReinforcementType = RangeReinforcementRebarType.SingleRebar;
                data.ReinforcementIdentifier = singleRebars[rebarCluster[0]].Identifier;
                data.FatherPartIdentifier = singleRebars[rebarCluster[0]].Father.Identifier;

                if (isItRegularRebarDistribution)
                {
                    var sl = new List<double>();
                    foreach (object value in spacings)
                    {
                        var dist = (double)value;
                        sl.Add(dist);
                    }

                    data.RebarSpacingForRegularEntity = sl;
                }

                if (data.IsCorrectInstance())
                {
                    var visibleIndexList = new List<int>();
                    for (int i = 0; i < rebarCluster.Count; i++)
                    {
                        if (rebarIndexes.Contains(rebarCluster[i]))
                        {
                            visibleIndexList.Add(i);
                        }
                    }

                    data.SetVisibleRebarPositions(visibleIndexList);

                    if (this.customRebarsOutsideRangesSetFlag)
                    {
                        for (int i = this.customRebarsOutsideRanges.Count - 1; i >= 0; i--)
                        {
                            CustomRebarInfo singleRebar = this.customRebarsOutsideRanges[i];
                            var referencePoint = singleRebar.RebarGeometry[0];
                            if (referencePoint != null)
                            {
                                var coefficientReference = axis.GetNormal().Dot(new Vector(referencePoint));
                                var coefficientCurrent = axis.GetNormal().Dot(new Vector(data.StartPoint));

                                if (Compare.GE(coefficientReference, coefficientCurrent))
                                {
                                    if (Compare.LE(coefficientReference, (coefficientCurrent + data.TotalWidth())))
                                    {
                                        data.SetCustomVisibleRebarPosition(axis, referencePoint);
                                        this.customRebarsOutsideRanges.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }

                    returningValue.Add(data);
                }
            }

            return returningValue;
        }

        /// <summary>
        /// A single rebar becomes one range of count 1 and spacing 0, starting at its first shape
        /// point. It is flagged regular when irregular spacings are not grouped separately. Empty
        /// input or empty geometry gives an empty list.
        /// </summary>
        private List<RangeGroupData> GetRangeGroupDataListFromSingleRebar(SingleRebar singleRebar, ReinforcementSingle reinforcementSingleDr, AABB extrema)
        {
            var returningValue = new List<RangeGroupData>();

            if (singleRebar != null && reinforcementSingleDr != null)
            {
                var rebarPosition = string.Empty;
                Tools.GetRebarPositionNumber(singleRebar, ref rebarPosition);

                var allGeometries = singleRebar.GetRebarGeometries(false);
                if (allGeometries.Count > 0)
                {
                    RebarGeometry rebarGeometry = allGeometries[0] as RebarGeometry;
                    if (rebarGeometry.Shape.Points.Count > 0)
                    {
                        var pos0 = rebarGeometry.Shape.Points[0] as Point;
                        var parameterContent = new Entities.MarkContentPropertyParameters(1, 0, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, rebarPosition, singleRebar.Size);
                        var data = new RangeGroupData(pos0, parameterContent, extrema, allGeometries, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
                        data.DrawingReinforcement = reinforcementSingleDr;
                        data.ReinforcementType = RangeReinforcementRebarType.SingleRebar;
                        data.ReinforcementIdentifier = singleRebar.Identifier;
                        data.FatherPartIdentifier = singleRebar.Father.Identifier;
                        returningValue.Add(data);
                    }
                }
            }

            return returningValue;
        }

        private List<RebarDistanceItem> GetRebarDistanceSequenceList(ArrayList distanceList)
        {
            var returningValue = new List<RebarDistanceItem>();

            int counter = 0;
            double distance = 0;
            double buffer = 0;

            for (int i = 0; i < distanceList.Count; i++)
            {
                if (distanceList[i] is double)
                {
                    distance = (double)distanceList[i];
                    if (i == 0)
                    {
                        buffer = distance;
                    }

                    if (Compare.EQ(buffer, distance))
                    {
                        counter++;
                    }

                    if (Compare.NE(buffer, distance) || i == (distanceList.Count - 1))
                    {
                        if (counter > 0)
                        {
                            var r = default(RebarDistanceItem);
                            r.Distance = buffer;
                            r.Count = counter;
                            returningValue.Add(r);
                        }

                        counter = 1;
                    }

                    buffer = distance;
                }
                else
                {
                    return returningValue;
                }
            }

            return returningValue;
        }

        private void GetRebarGroupCenterLine(RebarGroup group, ref LineSegment line)
        {
            if (group != null && (group.Polygons.Count > 0))
            {
                var polygon = group.Polygons[0] as Polygon;
                if (polygon.Points.Count > 0)
                {
                    var pointFirst = group.GetCoordinateSystem().Origin;
                    var directionVector = new Vector(group.EndPoint - group.StartPoint);
                    directionVector.Z = 0;
                    directionVector.Normalize();

                    var lengthCoefficient = Distance.PointToPoint(group.StartPoint, group.EndPoint);
                    var pointSecond = pointFirst + (directionVector.GetNormal() * lengthCoefficient);

                    line = new LineSegment(pointFirst, pointSecond);
                }
            }
        }

        private void GetRebarGroupCenterLineOnFirstRebarPoint(RebarGroup group, ref LineSegment line)
        {
            if (group != null)
            {
                var rebars = group.GetRebarGeometries(false);

                if (rebars.Count > 0)
                {
                    RebarGeometry rebarFirst = rebars[0] as RebarGeometry;
                    RebarGeometry rebarLast = rebars[rebars.Count - 1] as RebarGeometry;

                    if (rebarFirst.Shape.Points.Count > 0 && rebarLast.Shape.Points.Count > 0)
                    {
                        var firstPoint = rebarFirst.Shape.Points[0] as Point;
                        var lastPoint = rebarLast.Shape.Points[0] as Point;

                        line = new LineSegment(firstPoint, lastPoint);
                    }
                }
            }
        }

        private List<List<Point>> GetRebarPoints(Reinforcement modelRebar, bool withHooks)
        {
            var pointListList = new List<List<Point>>();
            var geometries = modelRebar.GetRebarGeometries(withHooks);

            for (int i = 0; i < geometries.Count; i++)
            {
                var points = (geometries[i] as RebarGeometry).Shape.Points;
                var subList = new List<Point>();

                for (int j = 0; j < points.Count; j++)
                {
                    var p = (Point)points[j];
                    subList.Add(p);
                }

                if (subList.Count > 0)
                {
                    pointListList.Add(subList);
                }
            }

            return pointListList;
        }

        /// <summary>
        /// Returns the smallest value and overwrites it with double.MaxValue, so repeated calls
        /// return the values in ascending order and then double.MaxValue. Example: 200, 100, 100
        /// return 100, 100, 200, then double.MaxValue; equal values are taken in index order.
        /// </summary>
        private double GetSmallestValue(ref List<double> distanceList)
        {
            double returningValue = double.MaxValue;
            int index = -1;

            for (int i = 0; i < distanceList.Count; i++)
            {
                var val = distanceList[i];
                if (val < returningValue)
                {
                    returningValue = val;
                    index = i;
                }
            }

            if ((index >= 0) && (index < distanceList.Count))
            {
                distanceList[index] = double.MaxValue;
            }

            return returningValue;
        }

        /// <summary>
        /// Points from the reference point to its projection on the centre line, flattened and
        /// normalised: for a centre line along X and a reference at (0, -500), this gives (0, 1,
        /// 0). When the reference point lies on the line, the line direction turned 90 degrees
        /// clockwise is used instead.
        /// </summary>
        private Vector GetUpVector(Line rangeCenterLine, Point referencePoint)
        {
            var projectionPoint = Projection.PointToLine(referencePoint, rangeCenterLine);
            var resultUpVector = new Vector(projectionPoint - referencePoint);
            resultUpVector.Z = 0;
            resultUpVector = resultUpVector.GetNormal();

            if ((cs_net_lib.Compare.EQ(resultUpVector.X, 0)) && (cs_net_lib.Compare.EQ(resultUpVector.Y, 0)))
            {
                resultUpVector = new Vector(rangeCenterLine.Direction.Y, -rangeCenterLine.Direction.X, 0);
                resultUpVector = resultUpVector.GetNormal();
            }

            return resultUpVector;
        }

        /// <summary>
        /// Turns a visibility type into rebar indices 0..rebarCount - 1; invertVector counts First,
        /// Last and the middle options from the other end. The middle index is 0.35 times the last
        /// index, truncated. For 11 rebars it is 3, or 7 inverted; TwoInTheMiddle gives 3 and 4, or
        /// 6 and 7. Any other type returns an empty list.
        /// </summary>
        private List<int> GetVisibleRebarPositionsFromReinforcementGroup(int rebarCount, ReinforcementBase.ReinforcementVisibilityTypes currentVisibility, bool invertVector)
        {
            var returningValue = new List<int>();

            var allRebarsCount = rebarCount - 1;

            if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.All)
            {
                for (int i = 0; i < allRebarsCount + 1; i++)
                {
                    returningValue.Add(i);
                }
            }
            else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.First)
            {
                if (!invertVector)
                {
                    returningValue.Add(0);
                }
                else
                {
                    returningValue.Add(allRebarsCount);
                }
            }
            else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.Last)
            {
                if (!invertVector)
                {
                    returningValue.Add(allRebarsCount);
                }
                else
                {
                    returningValue.Add(0);
                }
            }
            else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.FirstAndLast)
            {
                returningValue.Add(0);
                returningValue.Add(allRebarsCount);
            }
            else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.OneInTheMiddle)
            {
                int val = (int)(allRebarsCount * 0.35);
                if (invertVector)
                {
                    val = allRebarsCount - val;
                }

                returningValue.Add(val);
            }
            else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.TwoInTheMiddle)
            {
                var val = (int)(allRebarsCount * 0.35);
                if (!invertVector)
                {
                    returningValue.Add(val);
                    returningValue.Add(val + 1);
                }
                else
                {
                    val = allRebarsCount - val;
                    returningValue.Add(val - 1);
                    returningValue.Add(val);
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Decides whether secondData belongs with firstData; it returns true only when
        /// IrregularSpacesAsSeparateGroups is set. ModelSize requires the start projections to
        /// differ by less than the tolerance. RebarDistance requires the second start to lie after
        /// some rebar of the first and within the tolerance of it. Example: tolerance 50, rebars at
        /// 0, 200, 400 and a start at 430 give true.
        /// </summary>
        private bool IsRangesInGroupingTolerance(RangeGroupData firstData, RangeGroupData secondData,Vector axis, RebarGroupDimensionBaseSetting baseSettings)
        {
            bool returningValue = false;

            if (baseSettings.IrregularSpacesAsSeparateGroups == true &&
                firstData != null &&
                secondData != null &&
                baseSettings != null && 
                axis != null)
            {
                if (baseSettings.GroupingToleranceMeasureType == GroupingToleranceMeasuringType.ModelSize)
                {
                    double coordinate0 = axis.Dot(new Vector(firstData.StartPoint));
                    double coordinate1 = axis.Dot(new Vector(secondData.StartPoint));

                    if (Math.Abs(coordinate0 - coordinate1) < baseSettings.GroupingDeltaTolerance)
                    {
                        returningValue = true;
                    }
                }
                else if (baseSettings.GroupingToleranceMeasureType == GroupingToleranceMeasuringType.RebarDistance)
                {
                    List<double> rebarVectorValues = firstData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, true);
                    double vv = axis.GetNormal().Dot(new Vector(secondData.StartPoint));

                    foreach (double rebarVectorValue in rebarVectorValues)
                    {
                        double current = (double)rebarVectorValue;

                        if ((vv > current) && (Math.Abs(current - vv) <= baseSettings.GroupingDeltaTolerance))
                        {
                            returningValue = true;
                        }
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Clears every entity's processed flag, sorts with RebarGroupEntityComparer and places
        /// entities first-fit into layers. Example in that order: [0, 500] opens layer 0, [300,
        /// 800] overlaps it and opens layer 1, and [600, 900] fits back into layer 0. New layers
        /// get the part extrema and the annotation type.
        /// </summary>
        private List<RebarClusterLayer> MoveCollidedRangeGroupEntitiesToLayers(List<RebarGroupEntity> entityList, AnnotationTypes annotation, AABB extrema)
        {
            List<RebarClusterLayer> layerList = new List<RebarClusterLayer>();

            foreach (RebarGroupEntity e in entityList)
            {
                e.ProcessedFlag = false;
            }

            IComparer<RebarGroupEntity> comparer = new RebarGroupEntityComparer();
            entityList.Sort(comparer);

            foreach (RebarGroupEntity currentEntity in entityList)
            {
                RebarClusterLayer layer = this.GetLayerToPlaceEntity(currentEntity, layerList);
                var newLayer = false;

                if (layer == null)
                {
                    layer = new RebarClusterLayer(annotation);
                    layer.MainPartExtrema = extrema;
                    newLayer = true;
                }

                if (layer != null)
                {
                    layer.GroupingRebarDataList.Add(currentEntity);
                    currentEntity.ProcessedFlag = true;

                    if (newLayer)
                    {
                        layerList.Add(layer);
                    }
                }
            }

            return layerList;
        }

        /// <summary>
        /// Finds the main part as the father of the first link object, using the first single rebar
        /// for a set. MainPart keeps its previous value when no father can be resolved.
        /// </summary>
        private void SetPartFromDrawingRebars(List<ReinforcementLinkObject> reinforcementLinkObjects)
        {
            ModelObject mo = null;
            ReinforcementLinkObject rebarGroupLinkObject = null;
            if ((reinforcementLinkObjects != null) && (reinforcementLinkObjects.Count > 0))
            {
                rebarGroupLinkObject = reinforcementLinkObjects[0];
                if (rebarGroupLinkObject != null)
                {
                    if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.SingleRebar)
                    {
                        mo = rebarGroupLinkObject.ModelSingleRebar;
                    }
                    else if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                    {
                        mo = rebarGroupLinkObject.ModelRebarGroup;
                    }
                    else if (rebarGroupLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                    {
                        if (rebarGroupLinkObject.ModelSingleRebarsFromRebarSet != null &&
                            rebarGroupLinkObject.ModelSingleRebarsFromRebarSet.Count > 0)
                        {
                            mo = rebarGroupLinkObject.ModelSingleRebarsFromRebarSet[0];
                        }
                    }

                    if (mo != null)
                    {
                        Reinforcement fatherRebar = mo as Reinforcement;
                        if (fatherRebar != null)
                        {
                            this.MainPart = Model.SelectModelObject(fatherRebar.Father.Identifier) as Part;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Caches the part outline in Tools. The first point set becomes ShapePolygon;
        /// OpeningPolygons is cleared first and then gets any further sets. SetCompleteLinesOfShape
        /// runs afterwards, so it sees the new polygons. A null part leaves the cache untouched.
        /// </summary>
        private void SetPartShapePolygons(Part part)
        {
            if (part != null)
            {
                ArrayList pointCollection = new ArrayList();
                List<Point> pointList = new List<Point>();
                Tools.OpeningPolygons.Clear();
                Tools.GetPartShapePoints(part, ref pointCollection);

                if (pointCollection.Count > 0)
                {
                    ArrayList pointCollectionTemp = pointCollection[0] as ArrayList;

                    foreach (Point point in pointCollectionTemp)
                    {
                        pointList.Add(point);
                    }

                    Tools.ShapePolygon = Geo.ConvertPolygonFromListPoint(pointList);

                    if (pointCollection.Count > 1)
                    {
                        for (int i = 1; i < pointCollection.Count; i++)
                        {
                            pointList.Clear();
                            pointCollectionTemp = pointCollection[i] as ArrayList;
                            foreach (Point point in pointCollectionTemp)
                            {
                                pointList.Add(point);
                            }

                            Tools.OpeningPolygons.Add(Geo.ConvertPolygonFromListPoint(pointList));
                        }
                    }
                }

                Tools.SetCompleteLinesOfShape();
            }
        }

        /// <summary>
        /// Splits a grouped entity along the grid of its longest range. Each grid cell spans one
        /// spacing of the longest range and is keyed with the indices of the ranges that have a
        /// rebar in it. Neighbouring cells with equal keys are merged, and each merged interval
        /// becomes a new entity holding the part of every keyed range that falls inside it. A
        /// single interval returns the entity unchanged. notSplittedRanges is only cleared here.
        /// </summary>
        private List<RebarGroupEntity> SplitGroupEntity(ref List<RangeGroupData> notSplittedRanges, Vector axis, RebarGroupEntity groupEntity)
        {
            var returningValue = new List<RebarGroupEntity>();
            notSplittedRanges.Clear();

            if (groupEntity != null)
            {
                if (groupEntity.RangeDatas.Count == 1)
                {
                    returningValue.Add(groupEntity);
                }
                else if (groupEntity.RangeDatas.Count > 1)
                {
                    RangeGroupData longestRange = groupEntity.GetLongestRange();

                    if (longestRange != null)
                    {
                        var startPoint0 = new Point(longestRange.StartPoint);

                        if (startPoint0 != null)
                        {
                            var intervals = new List<RangeGroupDoubleInterval>();
                            var containedLeastOnce = false;

                            // Example: a longest range at 0 with spacing 100 and 6 rebars gives
                            // the cells [0, 100) to [500, 600).
                            for (int i = 0; i < longestRange.Count; i++)
                            {
                                var fromPosition = axis.GetNormal().Dot(new Vector(longestRange.StartPoint)) + longestRange.Space * i;
                                var toPosition = fromPosition + longestRange.Space;

                                RangeGroupDoubleInterval v = new RangeGroupDoubleInterval(fromPosition, toPosition);
                                intervals.Add(v);
                                containedLeastOnce = true;
                            }

                            if (containedLeastOnce)
                            {
                                var rangeCounter = 0;
                                foreach (RangeGroupData data in groupEntity.RangeDatas)
                                {
                                    // Every rebar of every range adds its range index to the key
                                    // of the cell it falls in: a second range with rebars at 250
                                    // and 350 marks [200, 300) and [300, 400).
                                    for (int i = 0; i < data.Count; i++)
                                    {
                                        var dataStartPos = axis.GetNormal().Dot(new Vector(data.StartPoint));
                                        dataStartPos = dataStartPos + (i * data.Space);

                                        foreach (RangeGroupDoubleInterval v in intervals)
                                        {
                                            if (Compare.LE(v.From, dataStartPos) && Compare.GT(v.To, dataStartPos))
                                            {
                                                v.AddKeyLetter(rangeCounter.ToString());
                                            }
                                        }
                                    }

                                    rangeCounter++;
                                }

                                RangeGroupDoubleInterval lastInterval = null;

                                int counter = 0;
                                RangeGroupDoubleInterval rangeNew = null;
                                var isNewIntervalMerged = false;

                                var intervalEmpty = new RangeGroupDoubleInterval();
                                intervalEmpty.From = double.MinValue;

                                List<RangeGroupDoubleInterval> rangeListModified = new List<RangeGroupDoubleInterval>();
                                foreach (RangeGroupDoubleInterval range in intervals)
                                {
                                    if (lastInterval == null)
                                    {
                                        lastInterval = range;
                                        counter++;
                                        continue;
                                    }

                                    // Runs of cells with equal keys are merged into intervalEmpty.
                                    // A key change flushes the run, or the single previous cell
                                    // when nothing was merged. For the example the keys read {0},
                                    // {0}, {0,1}, {0,1}, {0}, {0}, which gives [0, 200), [200,
                                    // 400) and [400, 600).
                                    if (lastInterval.EqualKeys(range))
                                    {
                                        if (Compare.EQ(intervalEmpty.From, double.MinValue))
                                        {
                                            intervalEmpty.From = lastInterval.From;
                                        }

                                        intervalEmpty.To = range.To;
                                        intervalEmpty.Key = range.Key;
                                        isNewIntervalMerged = true;
                                    }
                                    else
                                    {
                                        if (isNewIntervalMerged)
                                        {
                                            //only full rebar groups
                                            if (lastInterval.ContainsCharacterLetter("x") == false)
                                            {
                                                rangeNew = new RangeGroupDoubleInterval();
                                                rangeNew.From = intervalEmpty.From;
                                                rangeNew.To = intervalEmpty.To;
                                                rangeNew.Key = intervalEmpty.Key;
                                                rangeListModified.Add(rangeNew);

                                                intervalEmpty = new RangeGroupDoubleInterval();
                                                intervalEmpty.From = double.MinValue;
                                            }
                                        }
                                        else
                                        {
                                            rangeNew = new RangeGroupDoubleInterval();
                                            rangeNew.From = lastInterval.From;
                                            rangeNew.To = lastInterval.To;
                                            rangeNew.Key = lastInterval.Key;
                                            rangeListModified.Add(rangeNew);
                                        }

                                        isNewIntervalMerged = false;
                                    }

                                    // The last cell is appended here, either as the end of a
                                    // running merge or on its own.
                                    if (counter == (intervals.Count - 1))
                                    {
                                        if (isNewIntervalMerged == true)
                                        {
                                            rangeListModified.Add(intervalEmpty);
                                        }
                                        else
                                        {
                                            rangeListModified.Add(range);
                                        }
                                    }

                                    lastInterval = range;
                                    counter++;
                                }

                                if (rangeListModified.Count > 0)
                                {
                                    if (rangeListModified.Count == 1)
                                    {
                                        returningValue.Add(groupEntity);
                                    }
                                    else if (rangeListModified.Count > 1)
                                    {
                                        foreach(RangeGroupDoubleInterval interval in rangeListModified)
                                        {
                                            var layerSize = 0;

                                            var brandNewEntity = new RebarGroupEntity();
                                            // layerSize counts the ranges in order, so its text is
                                            // the key entry that matches each range.
                                            foreach (RangeGroupData rangeData in groupEntity.RangeDatas)
                                            {
                                                var isEntityInsideRang = false;

                                                var entityNumber = string.Empty;
                                                try
                                                {
                                                    entityNumber = Convert.ToString(layerSize);
                                                }
                                                catch
                                                {
                                                    entityNumber = "nothing";
                                                }

                                                // The key is tested with string Contains on the
                                                // range index text.
                                                if (interval.Key.Contains(entityNumber))
                                                {
                                                    var entityStartPoint = rangeData.StartPoint;
                                                    var entityEndPoint = new Point();

                                                    var isStartPointFound = true;
                                                    var pointCount = 0;
                                                    double startPos = 0;
                                                    List<int> visibleRebars = new List<int>();

                                                    double pointPosition = 0;
                                                    for (int i = 0; i < rangeData.Count; i++)
                                                    {
                                                        var currentPos = axis.GetNormal().Dot(new Vector(entityStartPoint)) +
                                                                    (i * rangeData.Space);

                                                        // Only rebars inside [From, To) of the interval are
                                                        // counted.
                                                        if (Compare.LE(interval.From, currentPos) && Compare.GT(interval.To, currentPos))
                                                        {
                                                            pointCount++;

                                                            if (isStartPointFound)
                                                            {
                                                                startPos = axis.GetNormal().Dot(new Vector(entityStartPoint));
                                                                pointPosition = axis.GetNormal().Dot(new Vector(entityStartPoint)) + (i * rangeData.Space);
                                                                // The new range starts at the first rebar inside the
                                                                // interval.
                                                                entityEndPoint = entityStartPoint + (axis.GetNormal() * Math.Abs(startPos - pointPosition));                                                                
                                                                isStartPointFound = false;
                                                            }

                                                            if (entityEndPoint != null && rangeData.VisibleRebars.Contains(i) && cs_net_lib.Compare.NE(rangeData.Space, 0))
                                                            {
                                                                // Visible rebars are renumbered from the new start;
                                                                // the added 0.26 stops truncation from losing a
                                                                // step. With spacing 100, start 300 and a rebar at
                                                                // 500, this gives 2.0026, so index 2.
                                                                var rebarNumber = (currentPos - pointPosition + 0.26) / rangeData.Space;
                                                                visibleRebars.Add((int)rebarNumber);
                                                            }

                                                            // A custom rebar travels only with the piece whose
                                                            // interval contains its point.
                                                            if (rangeData.CustomVisibleRebarFlag)
                                                            {
                                                                var customRebarCorrdinate = axis.GetNormal().Dot(new Vector(rangeData.CustomVisibleRebarPoint));

                                                                if (Compare.LE(interval.From, customRebarCorrdinate) && Compare.GT(interval.To, customRebarCorrdinate))
                                                                {
                                                                    isEntityInsideRang = true;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (entityEndPoint != null)
                                                    {
                                                        var parameterContent = new Entities.MarkContentPropertyParameters(pointCount, rangeData.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, rangeData.RebarPos, rangeData.Size);
                                                        var newRangeEntity = new RangeGroupData(entityEndPoint, parameterContent, rangeData.Extrema, rangeData.RebarGeometrie, rangeData.VisualizedRebarType, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
                                                        newRangeEntity.DrawingReinforcement = rangeData.DrawingReinforcement;
                                                        newRangeEntity.ReinforcementType = rangeData.ReinforcementType;
                                                        newRangeEntity.ReinforcementIdentifier = rangeData.ReinforcementIdentifier;
                                                        newRangeEntity.FatherPartIdentifier = rangeData.PartIdentifier;
                                                        if (newRangeEntity.IsCorrectInstance())
                                                        {
                                                            newRangeEntity.BaseRebarGroupEntity = brandNewEntity;
                                                            newRangeEntity.SetVisibleRebarPositions(visibleRebars);

                                                            if (isEntityInsideRang)
                                                            {
                                                                newRangeEntity.SetCustomVisibleRebarPosition(axis, rangeData.CustomVisibleRebarPoint);
                                                            }

                                                            brandNewEntity.RangeDatas.Add(newRangeEntity);
                                                            brandNewEntity.SetAxis(axis);
                                                        }
                                                    }
                                                }

                                                layerSize++;
                                            }

                                            if (brandNewEntity != null)
                                            {
                                                returningValue.Add(brandNewEntity);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Cuts two overlapping leftover ranges, where range1 starts first along the axis. In
        /// situation 1, range1 extends past range2 at both ends; in situation 2, range1 ends before
        /// range2 ends. The bounds are widened by the grouping tolerance. iMin is then the last
        /// rebar at or below the lower bound, and iMax the smallest index at or above the upper
        /// bound.
        /// </summary>
        private List<RebarGroupEntity> SplitOverlappedGroups(RangeGroupData range1, RangeGroupData range2, Vector axis, ref List<RangeGroupData> rangeGroupDatatList)
        {
            var newGroups = new List<RebarGroupEntity>();

            if (range1 != null && range2 != null)
            {
                var rebarPositions0 = range1.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, true);
                var rebarPositions1 = range2.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, true);

                List<int> visibleRebars0 = new List<int>();
                List<int> visibleRebars1 = new List<int>();

                double minimumCoor = 0;
                double maximumCoor = 0;
                if (rebarPositions0.Count > 0 && rebarPositions1.Count > 0)
                {
                    int situation = 0;

                    visibleRebars0.Clear();
                    visibleRebars1.Clear();

                    var iMin0 = 0;
                    var iMax0 = rebarPositions0.Count - 1;

                    var iMin1 = 0;
                    var iMax1 = rebarPositions1.Count - 1;

                    //intervals
                    //<--->
                    //    <--->
                    if ((rebarPositions0[iMin0] < rebarPositions1[iMin1]) && (rebarPositions0[iMax0] > rebarPositions1[iMax1]))
                    {
                        // Example: range1 rebars 0 to 1000 every 100, range2 from 400 to 600,
                        // tolerance 50. The bounds 350 and 650 give iMin0 3 and iMax0 7.
                        minimumCoor = rebarPositions1[iMin1] - this.BaseSettings.GroupingDeltaTolerance;
                        maximumCoor = rebarPositions1[iMax1] + this.BaseSettings.GroupingDeltaTolerance;

                        for (int i = 0; i < rebarPositions0.Count; i++)
                        {
                            if (rebarPositions0[i] <= minimumCoor)
                            {
                                iMin0 = i;
                            }
                            else if (rebarPositions0[i] >= maximumCoor)
                            {
                                iMax0 = Math.Min(i, iMax0);
                            }
                        }

                        situation = 1;
                    }
                    //    <--->
                    //<---      >
                    else if ((rebarPositions0[iMin0] < rebarPositions1[iMin1]) && (rebarPositions0[iMax0] < rebarPositions1[iMax1]))
                    {
                        // Example: range1 at 0 to 500 and range2 at 300 to 900, both every 100,
                        // tolerance 50. The bounds 250 and 550 give iMin0 2, iMax0 5, iMin1 0 and
                        // iMax1 3.
                        minimumCoor = rebarPositions1[iMin1] - this.BaseSettings.GroupingDeltaTolerance;
                        maximumCoor = rebarPositions0[iMax0] + this.BaseSettings.GroupingDeltaTolerance;

                        for (int i = 0; i < rebarPositions0.Count; i++)
                        {
                            if (rebarPositions0[i] <= minimumCoor)
                            {
                                iMin0 = i;
                            }
                            else if (rebarPositions0[i] >= maximumCoor)
                            {
                                iMax0 = Math.Min(i, iMax0);
                            }
                        }

                        for (int i = 0; i < rebarPositions1.Count; i++)
                        {
                            if (rebarPositions1[i] <= minimumCoor)
                            {
                                iMin1 = i;
                            }
                            else if (rebarPositions1[i] >= maximumCoor)
                            {
                                iMax1 = Math.Min(i, iMax1);
                            }
                        }

                        situation = 2;
                    }

                    Tuple<int, int> interval0 = new Tuple<int, int>(iMin0, iMax0);
                    Tuple<int, int> interval1 = new Tuple<int, int>(iMin1, iMax1);

                    // Situation 0, when neither case applies, goes to the overlapped branch with
                    // the unmodified index bounds.
                    newGroups = this.SplitOverlappedGroupsByGroupingSituation(range1, range2, axis, situation, interval0, interval1, ref rangeGroupDatatList);
                }
            }

            return newGroups;
        }

        /// <summary>
        /// Situation 1 splits an embedded range; every other value goes to the overlapped split.
        /// </summary>
        private List<RebarGroupEntity> SplitOverlappedGroupsByGroupingSituation(RangeGroupData range1, RangeGroupData range2, Vector axis, int situation, Tuple<int, int> intervalRange1, Tuple<int, int> intervalRange2, ref List<RangeGroupData> rangeGroupDatatList)
        {
            var returningValue = new List<RebarGroupEntity>();

            if (situation == 1)
            {
                returningValue = this.SplitOverlappedGroupsByGroupingSituationEmbeded(range1, range2, axis, intervalRange1, ref rangeGroupDatatList);
            }
            else
            {
                returningValue = this.SplitOverlappedGroupsByGroupingSituationOverlapped(range1, range2, axis, intervalRange1, intervalRange2, ref rangeGroupDatatList);
            }

            return returningValue;
        }

        /// <summary>
        /// Splits the outer range around the embedded one into three pieces: rebars 0..iMin0, the
        /// middle rebars grouped with range2 in a second entity, and the remainder from iMax0. The
        /// first two entities are returned, and the remainder replaces range1 and range2 in the
        /// list for later passes. Example with iMin0 3, iMax0 7 and 11 rebars: 4 rebars, then 3
        /// from rebar 4 with range2, then 4 from rebar 7.
        /// </summary>
        private List<RebarGroupEntity> SplitOverlappedGroupsByGroupingSituationEmbeded(RangeGroupData range1, RangeGroupData range2, Vector axis, Tuple<int, int> intervalRange1, ref List<RangeGroupData> rangeGroupDatatList)
        {
            var returningValue = new List<RebarGroupEntity>();

            int rebarIndexMin0 = intervalRange1.Item1;
            int rebarIndexMax0 = intervalRange1.Item2;

            // The visible indices are copied before the originals are cleared, then re-based for
            // each piece.
            List<int> visibleRangeIndexes = new List<int>(range1.VisibleRebars);
            List<int> visibleOverlappedRangeIndexes = new List<int>(range2.VisibleRebars);

            range1.VisibleRebars.Clear();
            range2.VisibleRebars.Clear();

            RebarGroupEntity newEntitiy1 = new RebarGroupEntity();
            RebarGroupEntity newEntitiy2 = new RebarGroupEntity();

            var count = rebarIndexMin0 + 1;
            Entities.MarkContentPropertyParameters markParameter1 = new Entities.MarkContentPropertyParameters(count, range1.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range1.RebarPos, range1.Size);
            var range = new RangeGroupData(range1.StartPoint, markParameter1, range1.Extrema, range1.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range.DrawingReinforcement = range1.DrawingReinforcement;
            range.ReinforcementType = range1.ReinforcementType;
            range.ReinforcementIdentifier = range1.ReinforcementIdentifier;
            range.FatherPartIdentifier = range1.PartIdentifier;

            if (range.IsCorrectInstance())
            {
                range.BaseRebarGroupEntity = newEntitiy1;

                for (int i = 0; i < visibleRangeIndexes.Count; i++)
                {
                    if (visibleRangeIndexes[i] <= rebarIndexMin0)
                    {
                        range.VisibleRebars.Add(visibleRangeIndexes[i]);
                    }
                }

                range.IsProcessed = true;
                newEntitiy1.RangeDatas.Add(range);
            }

            // The middle piece starts iMin0 + 1 spacings from range1's start.
            var pointValue = range1.StartPoint + (axis.GetNormal() * range1.Space * (rebarIndexMin0 + 1));

            count = rebarIndexMax0 - rebarIndexMin0 - 1;
            Entities.MarkContentPropertyParameters markParameter2 = new Entities.MarkContentPropertyParameters(count, range1.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range1.RebarPos, range1.Size);
            var range2_1 = new RangeGroupData(pointValue, markParameter2, range1.Extrema, range1.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range2_1.DrawingReinforcement = range1.DrawingReinforcement;
            range2_1.ReinforcementType = range1.ReinforcementType;
            range2_1.ReinforcementIdentifier = range1.ReinforcementIdentifier;
            range2_1.FatherPartIdentifier = range1.PartIdentifier;

            if (range2_1.IsCorrectInstance())
            {
                range2_1.BaseRebarGroupEntity = newEntitiy2;

                for (int i = 0; i < visibleRangeIndexes.Count; i++)
                {
                    if ((Compare.GT(visibleRangeIndexes[i], rebarIndexMin0)) &&
                        (Compare.LE(visibleRangeIndexes[i], rebarIndexMax0)))
                    {
                        // Middle-piece indices are shifted down by iMin0 + 1.
                        var newVisibleRebarIndex = visibleRangeIndexes[i] - rebarIndexMin0 - 1;
                        range2_1.VisibleRebars.Add(newVisibleRebarIndex);
                    }
                }

                range2_1.IsProcessed = true;
                newEntitiy2.RangeDatas.Add(range2_1);
            }

            count = range2.Count;
            Entities.MarkContentPropertyParameters markParameter3 = new Entities.MarkContentPropertyParameters(count, range2.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range2.RebarPos, range2.Size);
            var range3 = new RangeGroupData(range2.StartPoint, markParameter3, range2.Extrema, range2.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range3.DrawingReinforcement = range2.DrawingReinforcement;
            range3.ReinforcementType = range2.ReinforcementType;
            range3.ReinforcementIdentifier = range2.ReinforcementIdentifier;
            range3.FatherPartIdentifier = range2.PartIdentifier;

            if (range3.IsCorrectInstance())
            {
                range3.BaseRebarGroupEntity = newEntitiy2;

                for (int i = 0; i < visibleOverlappedRangeIndexes.Count; i++)
                {
                    range3.VisibleRebars.Add(visibleOverlappedRangeIndexes[i]);
                }

                range3.IsProcessed = true;
                newEntitiy2.RangeDatas.Add(range3);
            }

            // The remainder starts at rebar iMax0 and keeps its visible rebars shifted down by
            // iMax0.
            pointValue = range1.StartPoint + (axis.GetNormal() * range1.Space * rebarIndexMax0);

            count = range1.Count - rebarIndexMax0;
            Entities.MarkContentPropertyParameters markParameter = new Entities.MarkContentPropertyParameters(count, range1.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range1.RebarPos, range1.Size);
            var range4 = new RangeGroupData(pointValue, markParameter, range1.Extrema, range1.RebarGeometrie,
                                             this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range4.DrawingReinforcement = range1.DrawingReinforcement;
            range4.ReinforcementType = range1.ReinforcementType;
            range4.ReinforcementIdentifier = range1.ReinforcementIdentifier;
            range4.FatherPartIdentifier = range1.PartIdentifier;

            if (range4.IsCorrectInstance())
            {
                for (int i = 0; i < visibleRangeIndexes.Count; i++)
                {
                    if (visibleRangeIndexes[i] >= rebarIndexMax0)
                    {
                        var newVisibleRebarIndex = visibleRangeIndexes[i] - rebarIndexMax0;
                        range4.VisibleRebars.Add(newVisibleRebarIndex);
                    }
                }

                returningValue.Add(newEntitiy1);
                returningValue.Add(newEntitiy2);

                // The list changes only when the remainder is valid. The remainder is not marked
                // processed here, so the loop in CreateClusterLayerGroups treats it as a new
                // range.
                rangeGroupDatatList.Remove(range1);
                rangeGroupDatatList.Remove(range2);

                rangeGroupDatatList.Add(range4);
            }

            return returningValue;
        }

        /// <summary>
        /// Splits two partly overlapping ranges. range1's rebars up to iMin0 form the first entity.
        /// Its rebars after iMin0 up to iMax0, together with range2's leading piece, form the
        /// second. range2's rest from iMax1 goes back into the list, and empty pieces are skipped.
        /// With the example from SplitOverlappedGroups: 3 rebars at 0 to 200; then 3 at 300 to 500
        /// together with range2's 3 at 300 to 500; then a remainder of 4 from 600.
        /// </summary>
        private List<RebarGroupEntity> SplitOverlappedGroupsByGroupingSituationOverlapped(RangeGroupData range1, RangeGroupData range2, Vector axis, Tuple<int, int> intervalRange1, Tuple<int, int> intervalRange2, ref List<RangeGroupData> rangeGroupDatatList)
        {
            var returningValue = new List<RebarGroupEntity>();

            List<int> visibleRangeIndexes = new List<int>(range1.VisibleRebars);
            List<int> visibleOverlappedRangeIndexes = new List<int>(range2.VisibleRebars);

            range1.VisibleRebars.Clear();
            range2.VisibleRebars.Clear();

            RebarGroupEntity newEntitiy1 = new RebarGroupEntity();
            RebarGroupEntity newEntitiy2 = new RebarGroupEntity();

            var rebarIndexMin0 = intervalRange1.Item1;
            var rebarIndexMax0 = intervalRange1.Item2;

            var rebarIndexMin1 = intervalRange2.Item1;
            var rebarIndexMax1 = intervalRange2.Item2;

            var count = rebarIndexMin0 + 1;
            Entities.MarkContentPropertyParameters markParameter1 = new Entities.MarkContentPropertyParameters(count, range1.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range1.RebarPos, range1.Size);
            var range = new RangeGroupData(range1.StartPoint, markParameter1, range1.Extrema, range1.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range.DrawingReinforcement = range1.DrawingReinforcement;
            range.ReinforcementType = range1.ReinforcementType;
            range.ReinforcementIdentifier = range1.ReinforcementIdentifier;
            range.FatherPartIdentifier = range1.PartIdentifier;

            if (range.IsCorrectInstance())
            {
                range.BaseRebarGroupEntity = newEntitiy1;

                for (int i = 0; i < visibleRangeIndexes.Count; i++)
                {
                    if (visibleRangeIndexes[i] <= rebarIndexMin0)
                    {
                        range.VisibleRebars.Add(visibleRangeIndexes[i]);
                    }
                }

                range.IsProcessed = true;

                if (range.Count > 0)
                {
                    newEntitiy1.RangeDatas.Add(range);
                }
            }

            var pointValue = range1.StartPoint + (axis.GetNormal() * (range1.Space * (rebarIndexMin0 + 1)));

            count = rebarIndexMax0 - (rebarIndexMin0 + 1) + 1;
            Entities.MarkContentPropertyParameters markParameter2 = new Entities.MarkContentPropertyParameters(count, range1.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range1.RebarPos, range1.Size);
            var expectedNewEntity = new RangeGroupData(pointValue, markParameter2, range1.Extrema, range1.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            expectedNewEntity.DrawingReinforcement = range1.DrawingReinforcement;
            expectedNewEntity.ReinforcementType = range1.ReinforcementType;
            expectedNewEntity.ReinforcementIdentifier = range1.ReinforcementIdentifier;
            expectedNewEntity.FatherPartIdentifier = range1.PartIdentifier;

            if (expectedNewEntity.IsCorrectInstance())
            {
                expectedNewEntity.BaseRebarGroupEntity = newEntitiy2;

                for (int i = 0; i < visibleRangeIndexes.Count; i++)
                {
                    if ((Compare.GT(visibleRangeIndexes[i], rebarIndexMin0)) &&
                        (Compare.LE(visibleRangeIndexes[i], rebarIndexMax0)))
                    {
                        var newVisibleRebarIndex = visibleRangeIndexes[i] - rebarIndexMin0 - 1;
                        expectedNewEntity.VisibleRebars.Add(newVisibleRebarIndex);
                    }
                }

                expectedNewEntity.IsProcessed = true;

                if (expectedNewEntity.Count > 0)
                {
                    newEntitiy2.RangeDatas.Add(expectedNewEntity);
                }
            }

            // range2's piece keeps its start and holds iMax1 - iMin1 rebars. Visible indices up to
            // iMax1 are kept unchanged.
            count = rebarIndexMax1 - rebarIndexMin1;
            Entities.MarkContentPropertyParameters markParameter3 = new Entities.MarkContentPropertyParameters(count, range2.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range2.RebarPos, range2.Size);
            var newRange = new RangeGroupData(range2.StartPoint, markParameter3, range2.Extrema, range2.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            newRange.DrawingReinforcement = range2.DrawingReinforcement;
            newRange.ReinforcementType = range2.ReinforcementType;
            newRange.ReinforcementIdentifier = range2.ReinforcementIdentifier;
            newRange.FatherPartIdentifier = range2.PartIdentifier;

            if (newRange.IsCorrectInstance())
            {
                newRange.BaseRebarGroupEntity = newEntitiy2;

                for (int i = 0; i < visibleOverlappedRangeIndexes.Count; i++)
                {
                    if (visibleOverlappedRangeIndexes[i] <= rebarIndexMax1)
                    {
                        var rebarIndex = visibleOverlappedRangeIndexes[i];
                        newRange.VisibleRebars.Add(rebarIndex);
                    }
                }

                newRange.IsProcessed = true;

                if (newRange.Count > 0)
                {
                    newEntitiy2.RangeDatas.Add(newRange);
                }
            }

            pointValue = range2.StartPoint + (axis.GetNormal() * (range2.Space * rebarIndexMax1));

            count = range2.Count - rebarIndexMax1;
            Entities.MarkContentPropertyParameters markParameter = new Entities.MarkContentPropertyParameters(count, range2.Space, this.BaseSettings.MarkItemsCollection, this.BaseSettings.NumberMarkItemsCollection, range2.RebarPos, range2.Size);
            var range4 = new RangeGroupData(pointValue, markParameter, range2.Extrema, range2.RebarGeometrie, this.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes, !this.BaseSettings.IrregularSpacesAsSeparateGroups);
            range4.DrawingReinforcement = range2.DrawingReinforcement;
            range4.ReinforcementType = range2.ReinforcementType;
            range4.ReinforcementIdentifier = range2.ReinforcementIdentifier;
            range4.FatherPartIdentifier = range2.PartIdentifier;

            if (range4.IsCorrectInstance())
            {
                for (int i = 0; i < visibleOverlappedRangeIndexes.Count; i++)
                {
                    // Remainder indices above iMax1 are shifted down by iMax1.
                    if (visibleOverlappedRangeIndexes[i] > rebarIndexMax1)
                    {
                        var newVisibleRebarIndex = visibleOverlappedRangeIndexes[i] - rebarIndexMax1;
                        range4.VisibleRebars.Add(newVisibleRebarIndex);
                    }
                }

                returningValue.Add(newEntitiy1);
                returningValue.Add(newEntitiy2);

                rangeGroupDatatList.Remove(range1);
                rangeGroupDatatList.Remove(range2);

                // Only a non-empty remainder is put back for later passes.
                if (range4.Count > 0)
                {
                    rangeGroupDatatList.Add(range4);
                }
            }

            return returningValue;
        }

        /// <summary>
        /// Multiplies the above and below distances of the four line settings by the view scale, in
        /// place; a scale of 0 leaves them unchanged. Example: 3 at scale 20 becomes 60. A second
        /// call on the same settings object multiplies them again.
        /// </summary>
        private void UpdateSettingsDistancesByViewScale(double scaleValue)
        {
            if (cs_net_lib.Compare.NE(scaleValue, 0))
            {
                var setting = this.DimlineMarkingSetting;
                setting.NotVisualizedRebarLineSettingItem.DistanceAboveDimlineValue *= scaleValue;
                setting.NotVisualizedRebarLineSettingItem.DistanceBelowDimlineValue *= scaleValue;

                setting.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue *= scaleValue;
                setting.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue *= scaleValue;

                setting.GroupLineSettingItem.DistanceAboveDimlineValue *= scaleValue;
                setting.GroupLineSettingItem.DistanceBelowDimlineValue *= scaleValue;

                setting.ConcreteLineSettingItem.DistanceAboveDimlineValue *= scaleValue;
                setting.ConcreteLineSettingItem.DistanceBelowDimlineValue *= scaleValue;
            }
        }        

        #endregion Other methods
    }
}
