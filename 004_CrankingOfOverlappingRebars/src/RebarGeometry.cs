/*
 * Keeps the point geometry and hook orders for one reinforcement, which is held as a model object
 * and as its drawing object, and turns the hook data into text. A caller sets Reinforcement and
 * DrawingReinforcement, then calls FillVisibleRebarPositions and then FillRebarPoints. That order
 * matters because the visibility step may rewrite a RebarGroup to exact spacings and set the
 * custom-position flag, and FillRebarPoints reads that flag. Project then flattens the stored
 * points to the XY plane. Hook orders are kept per rebar index for the start and end sides, and
 * each order's orientation comes from the hooking type and the N and M parameters. The string
 * getters turn these lists into space-separated lengths and sign strings, in rebar index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using cs_net_lib;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Line = Tekla.Structures.Geometry3d.Line;
using Part = Tekla.Structures.Model.Part;
using Polygon = Tekla.Structures.Model.Polygon;

// ReSharper disable DoubleNegationOperator

namespace CrankingOfOverlappingRebars {
    /// <summary>
    /// Rebar-indexed data here (hook orders, visible indexes, orientation strings) uses zero-based
    /// positions within the reinforcement, and indexes are checked against
    /// reinforcement.GetNumberOfRebars().
    /// </summary>
    public class RebarGeometry {
        #region Static

        /// <summary>
        /// Shared by all instances: SortPointListByAxis sets it just before List.Sort, and
        /// PointCompare reads it during that sort.
        /// </summary>
        private static Vector axisForComparison;

        #endregion

        #region Constructor

        /// <summary>
        /// All lists start empty. withHooks starts false, so geometry is read without hooks until
        /// the WithHooks setter changes it. isCustomPositioned stays false until a Customized
        /// drawing visibility is met.
        /// </summary>
        public RebarGeometry(CrankingRebars baseCrankingRebars, double spaceBetweenRebars, double hookHeight,
            double hookAngle, int parameterN, int parameterM, CrackingConstants.HookingTypeTypes hookingType,
            DataEntities dataEntities) {
            this.baseCrankingRebars = baseCrankingRebars;
            this.spaceBetweenRebars = spaceBetweenRebars;
            projectedRebarPointsAllGeometry = new List<List<Point>>();
            rebarPointsAllGeometry = new List<List<Point>>();
            projectionCoordSystem = new CoordinateSystem();
            this.hookHeight = hookHeight;
            this.hookAngle = hookAngle;
            withHooks = false;
            this.parameterN = parameterN;
            this.parameterM = parameterM;
            hookingTypeTypes = hookingType;
            isCustomPositioned = false;
            hooksAtStart = new List<HookInfo>();
            hooksAtEnd = new List<HookInfo>();
            visibleRebarIndexes = new List<int>();
            symbolAtStraightRebarStart = new List<LineSegment>();
            symbolAtStraightRebarEnd = new List<LineSegment>();

            // A fixed en-US culture makes CreateIndexString write a '.' decimal separator whatever
            // the machine culture is.
            InitializeCultureFormat();
        }

        #endregion

        #region Variables

        private double actualDiameter;
        private readonly CrankingRebars baseCrankingRebars;
        private DrawingColors color;
        private CultureInfo cultureFormat;
        private ReinforcementBase drawingReinforcement;
        private readonly double hookAngle;
        private readonly double hookHeight;
        /// <summary>
        /// Turns true when AddHookInfoToEnd appends a new entry; Clear does not reset it.
        /// </summary>
        private bool areHooksAtEnd;
        private bool areHooksAtStart;
        private CrackingConstants.HookingTypeTypes hookingTypeTypes;
        private List<HookInfo> hooksAtEnd;
        private List<HookInfo> hooksAtStart;
        /// <summary>
        /// Set only by the Customized visibility branch; FillRebarPoints uses it to choose between
        /// synthesizing one rebar and copying every rebar.
        /// </summary>
        private bool isCustomPositioned;
        private RebarGeometry notHookedRebarGeometry;
        private int parameterM;
        private int parameterN;
        /// <summary>
        /// Filled by Project with one list per entry of rebarPointsAllGeometry, matching it point
        /// for point.
        /// </summary>
        private List<List<Point>> projectedRebarPointsAllGeometry;
        private CoordinateSystem projectionCoordSystem;
        private readonly List<List<Point>> rebarPointsAllGeometry;
        private Reinforcement reinforcement;
        private Part rebarFatherPart;
        private readonly double spaceBetweenRebars;
        private List<LineSegment> symbolAtStraightRebarEnd;
        private List<LineSegment> symbolAtStraightRebarStart;
        private List<int> visibleRebarIndexes;
        private bool withHooks;

        #endregion

        #region Properties

        public static double SINGLE_REBARS_ANGLE_DEVIATION {
            // 0.4 degrees turned into radians through Constants.DEG_TO_RAD.
            get { return 0.4*Constants.DEG_TO_RAD; }
        }

        public static double SINGLE_REBARS_PARALLEL_DISTANCE {
            get { return 0.26; }
        }

        public double ActualDiameter {
            get { return actualDiameter; }
            set { actualDiameter = value; }
        }

        public bool AreHooksAtEnd {
            get { return areHooksAtEnd; }
        }

        public bool AreHooksAtStart {
            get { return areHooksAtStart; }
        }

        public CrankingRebars BaseCrankingRebars {
            get { return baseCrankingRebars; }
        }

        public DrawingColors Color {
            get { return color; }
            set { color = value; }
        }

        public ReinforcementBase DrawingReinforcement {
            get { return drawingReinforcement; }
            set { drawingReinforcement = value; }
        }

        public double HookAngle {
            get { return hookAngle; }
        }

        public double HookHeight {
            get { return hookHeight; }
        }

        public CrackingConstants.HookingTypeTypes HookingTypeTypes {
            // Changing the type affects only later AddHookInfoTo* calls; hook entries already
            // stored keep the orientation computed when they were added.
            set { hookingTypeTypes = value; }
        }

        public List<HookInfo> HooksAtEnd {
            get { return hooksAtEnd; }
        }

        public List<HookInfo> HooksAtStart {
            get { return hooksAtStart; }
        }

        public RebarGeometry NotHookedRebarGeometry {
            get { return notHookedRebarGeometry; }
            set { notHookedRebarGeometry = value; }
        }

        public int ParameterM {
            get { return parameterM; }
        }

        public int ParameterN {
            get {
                int retNumber = parameterN;
                return retNumber;
            }
        }

        public List<List<Point>> ProjectedRebarGeometry {
            get { return projectedRebarPointsAllGeometry; }
        }

        public CoordinateSystem ProjectionCoordSystem {
            get { return projectionCoordSystem; }
            set { projectionCoordSystem = value; }
        }

        public List<List<Point>> RebarPointsAllGeometry {
            get { return rebarPointsAllGeometry; }
        }

        public Reinforcement Reinforcement {
            get { return reinforcement; }
            set { reinforcement = value; }
        }

        public Part ReinforcementFatherPart {
            get { return rebarFatherPart; }
            set { rebarFatherPart = value; }
        }

        public double SpaceBetweenRebars {
            get { return spaceBetweenRebars; }
        }

        public List<int> VisibleRebarIndexes {
            get { return visibleRebarIndexes; }
        }

        public bool WithHooks {
            // Read by the next FillRebarPoints call as the argument to GetRebarGeometries.
            set { withHooks = value; }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Point1 is the second-to-last point and Point2 the last, so the segment points out of the
        /// rebar end. For [(0,0),(100,0),(100,50)] it is (100,0)-&gt;(100,50). With null or fewer
        /// than two points, a LineSegment with default points is returned.
        /// </summary>
        public static LineSegment GetGeometryEndSegment(List<Point> geometry) {
            LineSegment retLineSegment = new LineSegment();
            if (geometry != null) {
                if (geometry.Count >= 2) {
                    retLineSegment.Point1 = geometry[geometry.Count - 2];
                    retLineSegment.Point2 = geometry[geometry.Count - 1];
                }
            }
            return retLineSegment;
        }

        /// <summary>
        /// Mirrors the end case: Point1 is geometry[1] and Point2 is geometry[0], so the segment
        /// points out of the rebar start. For [(0,0),(100,0),(100,50)] it is (100,0)-&gt;(0,0).
        /// </summary>
        public static LineSegment GetGeometryStartSegment(List<Point> geometry) {
            LineSegment retLineSegment = new LineSegment();
            if (geometry != null) {
                if (geometry.Count >= 2) {
                    retLineSegment.Point1 = geometry[1];
                    retLineSegment.Point2 = geometry[0];
                }
            }
            return retLineSegment;
        }

        /// <summary>
        /// Orders the points by their projection on the normalized axis, smallest first. With axis
        /// (0,2,0), points with Y = 5 and Y = -3 come out as -3, then 5. The caller's list instance
        /// is emptied and refilled with new Point objects.
        /// </summary>
        public static void SortPointListByAxis(ref List<Point> pointList, Vector axis) {
            List<Point> pointClones = new List<Point>();
            foreach (Point point in pointList) {
                Point clone = new Point(point);
                if (clone != null) {
                    pointClones.Add(clone);
                }
            }

            // Must be set before Sort, because PointCompare cannot take the axis as an argument.
            axisForComparison = axis;

            pointClones.Sort(PointCompare);
            // Clearing the source field
            pointList.Clear();

            // Refilling the same list rather than assigning a new one keeps every other reference
            // to that list pointing at the sorted data.
            foreach (Point point in pointClones) {
                pointList.Add(point);
            }
        }

        #endregion

        #region Public methods

        public void AddHookInfoToEnd(int rebarNumber, double lenght, double spaceBetweenRebars, int rebarWithoutHookIndex,
            LineSegment hookedLineSegment, LineSegment notHookedLineSegment, double hookedRebarDiameter,
            double notHookedRebarDiameter, Polygon gumArea, Polygon placeArea, bool isNotHookedSegmentAtStart) {
            // Checking for attempt to add hook to the rebars which are not in group
            if (reinforcement != null) {
                int numberRebar = reinforcement.GetNumberOfRebars();
                // Orders for indexes outside [0, number of rebars) are dropped without notice, as
                // are all orders while reinforcement is null.
                if (rebarNumber >= 0 && rebarNumber < numberRebar) {
                    bool isPositionalDublicateOrder = false;
                    HookInfo editedHook = null;
                    // A second order for the same rebar index replaces the stored entry rather
                    // than adding one, so each index has at most one end hook.
                    for (int i = 0; i < hooksAtEnd.Count; i++) {
                        HookInfo hookOrder = hooksAtEnd[i];
                        // Checking for attempt to add hook order to the position which already has another hook order
                        if (hookOrder.RebarPositionNumber == rebarNumber) {
                            isPositionalDublicateOrder = true;
                            editedHook = new HookInfo();
                            editedHook.RebarPositionNumber = hookOrder.RebarPositionNumber;
                            // On duplicates the longer hook wins: an existing length of 120 and a
                            // new 80 keep 120. Segments, areas and diameters all come from the new
                            // call.
                            editedHook.HookLength = Math.Max(hookOrder.HookLength, lenght);
                            // The spacing of the first order is kept; the spacing passed to this
                            // call is used only for a new entry.
                            editedHook.SpaceBetweenRebars = hookOrder.SpaceBetweenRebars;
                            // Orientation is recomputed from the current hooking type, N and M,
                            // not copied from the replaced entry.
                            bool invertOrientation = GetHookOrientation(numberRebar, rebarNumber,
                                CrackingConstants.RebarSideTypes.End);
                            editedHook.InverseOrientation = invertOrientation;
                            editedHook.RebarWithoutHookIndex = rebarWithoutHookIndex;
                            editedHook.SegmentLineHooked = hookedLineSegment;
                            editedHook.SegmentLineNotHooked = notHookedLineSegment;
                            editedHook.GumArea = gumArea;
                            editedHook.PlaceArea = placeArea;
                            editedHook.HookedRebarDiameter = hookedRebarDiameter;
                            editedHook.NotHookedRebarDiameter = notHookedRebarDiameter;
                            editedHook.LineSegmentHookedAtStart = false;
                            editedHook.LineSegmentNotHookedAtStart = isNotHookedSegmentAtStart;
                            hooksAtEnd[i] = editedHook;
                        }
                    }

                    // Only a new entry sets areHooksAtEnd; replacing an entry leaves the flag as
                    // it was.
                    if (!isPositionalDublicateOrder) {
                        HookInfo hookInfo = new HookInfo();
                        hookInfo.RebarPositionNumber = rebarNumber;
                        hookInfo.HookLength = lenght;
                        hookInfo.SpaceBetweenRebars = spaceBetweenRebars;
                        bool invertOrientation = GetHookOrientation(numberRebar, rebarNumber,
                            CrackingConstants.RebarSideTypes.End);
                        hookInfo.InverseOrientation = invertOrientation;
                        hookInfo.RebarWithoutHookIndex = rebarWithoutHookIndex;
                        hookInfo.SegmentLineHooked = hookedLineSegment;
                        hookInfo.SegmentLineNotHooked = notHookedLineSegment;
                        hookInfo.GumArea = gumArea;
                        hookInfo.PlaceArea = placeArea;
                        hookInfo.HookedRebarDiameter = hookedRebarDiameter;
                        hookInfo.NotHookedRebarDiameter = notHookedRebarDiameter;
                        hookInfo.LineSegmentHookedAtStart = false;
                        hookInfo.LineSegmentNotHookedAtStart = isNotHookedSegmentAtStart;
                        hooksAtEnd.Add(hookInfo);
                        areHooksAtEnd = true;
                    }
                }
                 
            }
        }

        public void AddHookInfoToStart(int rebarNumber, double lenght, double spaceBetweenRebars, int rebarWithoutHookIndex,
            LineSegment hookedLineSegment, LineSegment notHookedLineSegment, double hookedRebarDiameter,
            double notHookedRebarDiameter, Polygon gumArea, Polygon placeArea, bool isNotHookedSegmentAtStart) {
            // Checking for attempt to add hook to the rebars which are not in group
            if (reinforcement != null) {
                int numberRebar = reinforcement.GetNumberOfRebars();
                if (rebarNumber >= 0 && rebarNumber < numberRebar) {
                    bool isPositionalDublicateOrder = false;
                    HookInfo editedHook = null;
                    // Same rules as AddHookInfoToEnd, except that the orientation uses the Start
                    // side and is computed once before the duplicate search.
                    bool invertOrientation = GetHookOrientation(numberRebar, rebarNumber,
                        CrackingConstants.RebarSideTypes.Start);
                    for (int i = 0; i < hooksAtStart.Count; i++) {
                        HookInfo hookOrder = hooksAtStart[i];
                        // Checking for attempt to add hook order to the position which already has another hook order
                        if (hookOrder.RebarPositionNumber == rebarNumber) {
                            isPositionalDublicateOrder = true;
                            editedHook = new HookInfo();
                            editedHook.RebarPositionNumber = hookOrder.RebarPositionNumber;
                            editedHook.HookLength = Math.Max(hookOrder.HookLength, lenght);
                            editedHook.SpaceBetweenRebars = hookOrder.SpaceBetweenRebars;
                            editedHook.InverseOrientation = invertOrientation;
                            editedHook.RebarWithoutHookIndex = rebarWithoutHookIndex;
                            editedHook.SegmentLineHooked = hookedLineSegment;
                            editedHook.SegmentLineNotHooked = notHookedLineSegment;
                            editedHook.GumArea = gumArea;
                            editedHook.PlaceArea = placeArea;
                            editedHook.HookedRebarDiameter = hookedRebarDiameter;
                            editedHook.NotHookedRebarDiameter = notHookedRebarDiameter;
                            // Start-side entries mark the hooked segment as lying at the rebar
                            // start; end-side entries set this false.
                            editedHook.LineSegmentHookedAtStart = true;
                            editedHook.LineSegmentNotHookedAtStart = isNotHookedSegmentAtStart;
                            hooksAtStart[i] = editedHook;
                        }
                    }
                    if (!isPositionalDublicateOrder) {
                        HookInfo hookInfo = new HookInfo();
                        hookInfo.RebarPositionNumber = rebarNumber;
                        hookInfo.HookLength = lenght;
                        hookInfo.SpaceBetweenRebars = spaceBetweenRebars;
                        hookInfo.InverseOrientation = invertOrientation;
                        hookInfo.RebarWithoutHookIndex = rebarWithoutHookIndex;
                        hookInfo.SegmentLineHooked = hookedLineSegment;
                        hookInfo.SegmentLineNotHooked = notHookedLineSegment;
                        hookInfo.GumArea = gumArea;
                        hookInfo.PlaceArea = placeArea;
                        hookInfo.HookedRebarDiameter = hookedRebarDiameter;
                        hookInfo.NotHookedRebarDiameter = notHookedRebarDiameter;
                        hookInfo.LineSegmentHookedAtStart = true;
                        hookInfo.LineSegmentNotHookedAtStart = isNotHookedSegmentAtStart;
                        hooksAtStart.Add(hookInfo);
                        areHooksAtStart = true;
                    }
                }
                
            }
        }

        /// <summary>
        /// Resets the geometry, the hook lists and N and M to zero. The hook flags, visible
        /// indexes, custom-position flag and hooking type are kept.
        /// </summary>
        public void Clear() {
            projectedRebarPointsAllGeometry.Clear();
            rebarPointsAllGeometry.Clear();
            hooksAtStart.Clear();
            hooksAtEnd.Clear();
            parameterM = 0;
            parameterN = 0;
        }

        public void ClearProjection() {
            projectedRebarPointsAllGeometry.Clear();
        }

        /// <summary>
        /// Does nothing while reinforcement is null. In the custom branch both the model and
        /// drawing objects must be groups, or nothing is read.
        /// </summary>
        public void FillRebarPoints() {
            if (reinforcement != null) {
                List<List<Point>> allPoints = new List<List<Point>>();
                RebarGroup rebarGroup = reinforcement as RebarGroup;
                ReinforcementGroup drawingGroup = drawingReinforcement as ReinforcementGroup;
                // Whether hooks are part of the shapes depends on the WithHooks setter.
                ArrayList rebarGeometries = reinforcement.GetRebarGeometries(withHooks);
                if (isCustomPositioned) {
                    if (rebarGroup != null && drawingGroup != null) {
                        for (int i = 0; i < rebarGeometries.Count; i++) {
                            ArrayList points = ((Tekla.Structures.Model.RebarGeometry)rebarGeometries[i]).Shape.Points;
                            List<Point> rebarPoints = new List<Point>();
                            for (int j = 0; j < points.Count; j++) {
                                Point point = (Point)points[j];
                                rebarPoints.Add(point);
                            }
                            if (rebarPoints.Count > 0) {
                                allPoints.Add(rebarPoints);
                            }
                        }

                        // The searched range ends at the last index of the hook-free geometry
                        // list, and the group start-to-end direction sets the shift. The result is
                        // a single rebar placed at the drawing's custom position.
                        List<Point> customPositionedPoint = GetCustomizedRebarPoints(allPoints, 0,
                            reinforcement.GetRebarGeometries(false).Count - 1, drawingGroup.ReinforcementCustomPosition,
                            rebarGroup.StartPoint, rebarGroup.EndPoint, false);
                        // The synthesized rebar is appended to whatever rebarPointsAllGeometry
                        // already holds, since this branch does not clear it.
                        rebarPointsAllGeometry.Add(customPositionedPoint);
                    }
                }
                    // Rebar is Standart
                else {
                    // Standard branch: the stored geometry is replaced by one point list per
                    // rebar, with points added from the shape without cloning.
                    rebarPointsAllGeometry.Clear();
                    for (int i = 0; i < rebarGeometries.Count; i++) {
                        ArrayList rebarGeometryInfo = ((Tekla.Structures.Model.RebarGeometry)rebarGeometries[i]).Shape.Points;
                        List<Point> rebarPoints = new List<Point>();
                        for (int j = 0; j < rebarGeometryInfo.Count; j++) {
                            Point point = (Point)rebarGeometryInfo[j];
                            rebarPoints.Add(point);
                        }
                        // Shapes with no points are skipped, so list positions can drift from
                        // rebar indexes when a shape is empty.
                        if (rebarPoints.Count > 0) {
                            rebarPointsAllGeometry.Add(rebarPoints);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs both the model and drawing objects. For a RebarGroup this may change its spacing
        /// properties in memory (see ConvertToExactSpacings) and may switch on custom positioning.
        /// </summary>
        public void FillVisibleRebarPositions() {
            if (drawingReinforcement != null && reinforcement != null) {
                List<int> visibleRebarIndexes = GetVisibleRebarPositionsFromReinforcement(reinforcement, drawingReinforcement);
                this.visibleRebarIndexes = visibleRebarIndexes;
            }
        }

        /// <summary>
        /// One value per rebar index, each followed by a space. With 3 rebars, one end hook of 150
        /// at index 1 and plusDistance 10, the result is "0 160 0 ".
        /// </summary>
        public string GetHookLenghtsAtEndString(double plusDistance) {
            return CreateIndexString(GetHookDistancesAtEnd(plusDistance));
        }

        public string GetHookLengthsAtStartString(double plusDistance) {
            return CreateIndexString(GetHookDistancesAtStart(plusDistance));
        }

        /// <summary>
        /// One sign per stored hook, in rebar index order, with signs inverted: an inverse
        /// orientation gives "-" and a normal one "+". Rebars without hooks add nothing, so the
        /// string can be shorter than the number of rebars.
        /// </summary>
        public string GetHookOrientationsAtEndString() {
            return CreateSignString(GetHookOrientationsAtEnd(), true);
        }

        public string GetHookOrientationsAtStartString() {
            return CreateSignString(GetHookOrientationsAtStart(), true);
        }

        /// <summary>
        /// Rebuilds the projected lists from the current rebar points. The coordinate system is
        /// only checked for null; ProjectPoint2D keeps X and Y and sets Z to 0.
        /// </summary>
        public void Project() {
            if (projectionCoordSystem != null) {
                projectedRebarPointsAllGeometry.Clear();
                foreach (List<Point> rebarPoints in rebarPointsAllGeometry) {
                    List<Point> projectedPoints = new List<Point>();
                    foreach (Point point in rebarPoints) {
                        Point pointProjected = ProjectPoint2D(point);
                        projectedPoints.Add(pointProjected);
                    }
                    projectedRebarPointsAllGeometry.Add(projectedPoints);
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Ascending comparison on the dot product of the normalized axis with each point's
        /// position vector; equal projections return 0, so their relative order is not fixed.
        /// </summary>
        private static int PointCompare(Point pointA, Point pointB) {
            double valA = axisForComparison.GetNormal().Dot(new Vector(pointA));
            double valB = axisForComparison.GetNormal().Dot(new Vector(pointB));

            if (valA > valB) {
                return 1;
            }
            if (valB > valA) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        ///     Converts spacing types from normal to exact and adjusts spacings to exclusions
        /// </summary>
        /// <param name="group">Rebar group that needs conversion</param>
        private bool ConvertToExactSpacings(RebarGroup group) {
            // Returns true when the group ends up with exact spacings;
            // GetVisibleRebarPositionsFromReinforcement treats false as "no visible positions".
            // The direction is the unit vector from StartPoint to EndPoint.
            Vector spacingVector = new Vector(group.EndPoint - group.StartPoint);
            spacingVector.Normalize();
            // Already exact: excluded rebars are removed by moving the ends inward. With spacings
            // [200, 200, 200] and EXCLUDE_TYPE_BOTH, the start moves +200 and the end moves -200
            // along the group, leaving [200].
            if (group.SpacingType == RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS) {
                if (group.ExcludeType == RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_FIRST ||
                    group.ExcludeType == RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH) {
                    // Adjusting the start point of the group
                    double length = (double)group.Spacings[0];
                    group.StartPoint = group.StartPoint + length*spacingVector;

                    // Removing the spacing used for the restricted rebar
                    group.Spacings.RemoveAt(0);
                }
                if (group.ExcludeType == RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_LAST ||
                    group.ExcludeType == RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH) {
                    // Adjusting the end point of the group
                    double length = (double)group.Spacings[group.Spacings.Count - 1];
                    group.EndPoint = group.EndPoint - length*spacingVector;

                    // Removing the spacing used for the restricted rebar
                    group.Spacings.RemoveAt(group.Spacings.Count - 1);
                }
            } else {
                // Calculate values for an exception
                List<double> exceptions = new List<double>();

                // Other spacing types: spacings are rebuilt from the rebar geometry itself. The
                // exclusion and plane offset are then zeroed so they are not applied a second time
                // on top of the measured positions.
                ArrayList geometries = group.GetRebarGeometries(false);
                if (geometries.Count > 0) {
                    group.FromPlaneOffset = 0;
                    group.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;

                    if (group.StirrupType != RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_POLYGONAL) {
                        // Normal group - rebars are 1 point each and supposed to be straight

                        Point priorPoint = null;
                        for (int i = 0; i < geometries.Count; i++) {
                            // Each rebar's first shape point stands for its position, and only its
                            // component along the group direction counts. With first points at x =
                            // 50, 250 and 450 and a start at x = 0, the start becomes 50, spacings
                            // become [200, 200] and the end is projected to 450.
                            Point point = (Point)((Tekla.Structures.Model.RebarGeometry)geometries[i]).Shape.Points[0];
                            // If this is not the first rebar in the collection
                            if (priorPoint != null) {
                                Vector vect = new Vector(point - priorPoint);
                                exceptions.Add(spacingVector.Dot(vect));
                            }
                                // If it is the first
                            else {
                                // Adjusting the start point
                                group.StartPoint = group.StartPoint + spacingVector.Dot(new Vector(point - group.StartPoint))*
                                                   spacingVector;
                            }
                            // After the loop priorPoint holds the last rebar's point, which is
                            // used to project EndPoint.
                            priorPoint = point;
                        }

                        // Adjusting the end point
                        group.EndPoint = group.EndPoint + spacingVector.Dot(new Vector(priorPoint - group.EndPoint))*
                                         spacingVector;
                    } else {
                        // Polygonal stirrup - rebars collected into one shape and by that have more than 1 point

                        Point priorPoint = null;
                        // A polygonal group comes back as one geometry whose points span all the
                        // rebars, so spacings are read from steps between its points.
                        foreach (Point point in ((Tekla.Structures.Model.RebarGeometry)geometries[0]).Shape.Points) {
                            // If this is not the first rebar in the collection
                            if (priorPoint != null) {
                                Vector exceptionVector = new Vector(point - priorPoint);
                                // Check if the rebar to be used basing on an angle
                                Vector checkVect = new Vector(exceptionVector -
                                                              spacingVector.Dot(exceptionVector)*spacingVector);
                                // The squared length of the step's part perpendicular to the group
                                // direction must be under 400, so the perpendicular offset must be
                                // under 20. Steps that fail are skipped and priorPoint stays put,
                                // so the next step is measured from the last accepted point.
                                if (checkVect.Dot(checkVect) < 400) {
                                    exceptions.Add(spacingVector.Dot(exceptionVector));
                                    priorPoint = point;
                                }
                            }
                                // If it is the first
                            else {
                                priorPoint = point;
                                // Adjusting the start point
                                group.StartPoint = group.StartPoint + spacingVector.Dot(new Vector(priorPoint - group.StartPoint))*
                                                   spacingVector;
                            }
                        }

                        // Adjusting the end point
                        group.EndPoint = group.EndPoint + spacingVector.Dot(new Vector(priorPoint - group.EndPoint))*
                                         spacingVector;
                    }

                    // Writing values for exceptions
                    if (exceptions.Count >= 0) {
                        // The measured distances replace the group's spacings and the type becomes
                        // exact, which makes the final check return true.
                        group.Spacings.Clear();
                        foreach (double exception in exceptions) {
                            group.Spacings.Add(exception);
                        }
                        group.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS;
                    }
                }
            }
            return group.SpacingType == RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS;
        }

        /// <summary>
        /// Rounds each value to two decimals and writes it with the en-US culture, each followed by
        /// a space. For example, 12.3456 gives "12.35 " and 0 gives "0 ". If conversion throws, "0"
        /// is written instead.
        /// </summary>
        private string CreateIndexString(List<double> values) {
            string indexString = string.Empty;
            foreach (double value in values) {
                double order = (double)value;
                string orderString = "0";
                try {
                    orderString = Convert.ToString(Math.Round(order, 2), cultureFormat);
                } catch { }
                orderString = orderString.Trim();
                indexString += orderString + " ";
            }

            return indexString;
        }

        /// <summary>
        /// Without inversion true gives "+" and false gives "-"; invertSigns swaps them. For [true,
        /// false] with inversion the result is "-+".
        /// </summary>
        private string CreateSignString(List<bool> values, bool invertSigns) {
            string signString = string.Empty;
            foreach (bool boolValue in values) {
                if (boolValue) {
                    if (invertSigns) {
                        signString += "-";
                    } else {
                        signString += "+";
                    }
                } else if (!boolValue) {
                    if (invertSigns) {
                        signString += "+";
                    } else {
                        signString += "-";
                    }
                }
            }

            return signString;
        }

        private List<Point> GetCustomizedRebarPoints(List<List<Point>> rebPts, int startRebarIndex, int endRebarIndex,
            double customPosition, Point startPoint, Point endPoint, bool createNormalVector) {
            // A reference line runs through the first and last points of the start rebar. For a
            // closed shape, where both ends are equal, the second-to-last point is used instead
            // when the list has more than two points.
            Point checkP1 = rebPts[startRebarIndex][0];
            Point checkP2 = rebPts[startRebarIndex][rebPts[startRebarIndex].Count - 1];
            if (checkP1.Equals(checkP2)) {
                if (rebPts[0].Count > 2) {
                    checkP2 = rebPts[startRebarIndex][rebPts[startRebarIndex].Count - 2];
                }
            }
            Line boundaryLine = new Line(checkP1, checkP2);

            Point rebPt = new Point(rebPts[endRebarIndex][0]);
            // The span of the group is the distance from the end rebar's first point to the
            // reference line.
            double distanceBetweenReb = Distance.PointToLine(rebPt, boundaryLine);

            // The longest rebar is the one copied, and its own distance to the line is the offset
            // already present.
            int longestRebarIndex = GetIndexOfLongestRebarFromList(rebPts, startRebarIndex, endRebarIndex);
            double lengthToBound = Distance.PointToLine(rebPts[longestRebarIndex][0], boundaryLine);

            double distanceToPosition = distanceBetweenReb*customPosition;
            // The shift moves the longest rebar to the fraction customPosition of the span. A span
            // of 1000, customPosition 0.3 and an offset of 100 give 300 - 100 = 200.
            double translateDistance = distanceToPosition - lengthToBound;

            Line normalDirection = new Line(startPoint, endPoint);
            Vector direction = null;

            // The normal option swaps X and Y with a sign change, turning the group direction 90
            // degrees in XY and keeping Z.
            if (createNormalVector) {
                direction = new Vector(-normalDirection.Direction.Y, normalDirection.Direction.X,
                    normalDirection.Direction.Z);
            } else {
                direction = normalDirection.Direction;
            }
            // Normalize with a length scales the direction to translateDistance; a negative shift
            // therefore moves the copy backwards.
            direction.Normalize(translateDistance);

            List<Point> customizedRebarPoints = new List<Point>();
            // The points are copied before translating, so the source rebar lists are not moved.
            for (int j = 0; j < rebPts[longestRebarIndex].Count; j++) {
                Point temppoint = new Point(rebPts[longestRebarIndex][j].X, rebPts[longestRebarIndex][j].Y,
                    rebPts[longestRebarIndex][j].Z);
                temppoint.Translate(direction.X, direction.Y, direction.Z);
                customizedRebarPoints.Add(temppoint);
            }

            return customizedRebarPoints;
        }

        /// <summary>
        /// Returns the stored length for the index, or 0 when there is no end hook. The Add methods
        /// keep at most one entry per index.
        /// </summary>
        private double GetHookDistanceAtEnd(int rebarIndex) {
            double returnLength = 0.0;
            foreach (HookInfo hook in hooksAtEnd) {
                if (hook.RebarPositionNumber == rebarIndex) {
                    returnLength = hook.HookLength;
                }
            }
            return returnLength;
        }

        private double GetHookDistanceAtStart(int rebarIndex) {
            double returnLength = 0.0;
            foreach (HookInfo hook in hooksAtStart) {
                if (hook.RebarPositionNumber == rebarIndex) {
                    returnLength = hook.HookLength;
                }
            }
            return returnLength;
        }

        /// <summary>
        /// One entry per rebar index; 0 means no hook and gets no plusDistance, so a hook stored
        /// with length 0 also reads as "none".
        /// </summary>
        private List<double> GetHookDistancesAtEnd(double plusDistance) {
            List<double> hookList = new List<double>();
            if (reinforcement != null) {
                int numberOfRebars = reinforcement.GetNumberOfRebars();
                for (int i = 0; i < numberOfRebars; i++) {
                    double order = GetHookDistanceAtEnd(i);
                    if (order != 0.0) {
                        order += plusDistance;
                    }
                    hookList.Add(order);
                }
            }
            return hookList;
        }

        private List<double> GetHookDistancesAtStart(double plusDistance) {
            List<double> hookList = new List<double>();
            if (reinforcement != null) {
                int numberOfRebars = reinforcement.GetNumberOfRebars();
                for (int i = 0; i < numberOfRebars; i++) {
                    double order = GetHookDistanceAtStart(i);
                    if (order != 0.0) {
                        order += plusDistance;
                    }
                    hookList.Add(order);
                }
            }
            return hookList;
        }

        /// <summary>
        /// True means the hook orientation is inverted. N and M are one-based rebar numbers
        /// compared with zero-based indexes. Hooking types not tested below leave the result false,
        /// and the rebar side argument does not change it.
        /// </summary>
        private bool GetHookOrientation(int numberRebars, int curRebInd, CrackingConstants.RebarSideTypes rebarSide) {
            bool retHookOrientation = false;

            int N = parameterN;
            int M = parameterM;

            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.AllRebarsLeft) {
                retHookOrientation = true;
            }
            // With N = 3 the indexes 0, 1 and 2 invert; the Right variant inverts the rest. N = 0
            // inverts nothing for Left and nothing for Right.
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.FirstNRebarsLeft) {
                if (curRebInd <= (parameterN - 1) && parameterN != 0) {
                    retHookOrientation = true;
                }
            }
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.FirstNRebarsRight) {
                if (curRebInd > (parameterN - 1) && parameterN != 0) {
                    retHookOrientation = true;
                }
            }
            // Counting from the end: with 10 rebars and N = 3, the first inverted index is 7, so
            // Left inverts 7 to 9 and Right inverts 0 to 6.
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.LastNRebarsLeft) {
                if (parameterN != 0) {
                    int firstInvertedIndex = numberRebars - parameterN;
                    if (curRebInd >= firstInvertedIndex) {
                        retHookOrientation = true;
                    }
                }
            }
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.LastNRebarsRight) {
                if (parameterN != 0) {
                    int firstInvertedIndex = numberRebars - parameterN;
                    if (curRebInd < firstInvertedIndex) {
                        retHookOrientation = true;
                    }
                }
            }
            // Only index N - 1 differs: with N = 4, Left inverts index 3 alone and Right inverts
            // every other index.
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.NthRebarLeft) {
                if (curRebInd == N - 1) {
                    retHookOrientation = true;
                }
            }
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.NthRebarRight) {
                if (curRebInd != N - 1) {
                    retHookOrientation = true;
                }
            }
            // The swap lets N and M be given in either order for the range types. It comes after
            // the Nth checks, which use the unswapped N.
            if (N > M) // Invert
            {
                N = parameterM;
                M = parameterN;
            }
            // With N = 5 and M = 2 the swap gives 2..5, so Left inverts indexes 1 to 4 and Right
            // inverts all others.
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.NToMRebarLeft) {
                if (curRebInd >= N - 1 && curRebInd <= M - 1) {
                    retHookOrientation = true;
                }
            }
            if (hookingTypeTypes == CrackingConstants.HookingTypeTypes.NToMRebarRight) {
                if (curRebInd < N - 1 || curRebInd > M - 1) {
                    retHookOrientation = true;
                }
            }
            return retHookOrientation;
        }

        /// <summary>
        /// Walks rebar indexes in order and adds the stored orientation of each end hook. Entries
        /// whose index is no longer below the current rebar count are left out.
        /// </summary>
        private List<bool> GetHookOrientationsAtEnd() {
            List<bool> hookList = new List<bool>();
            if (reinforcement != null) {
                int numberOfRebars = reinforcement.GetNumberOfRebars();
                for (int i = 0; i < numberOfRebars; i++) {
                    foreach (HookInfo hookOrder in hooksAtEnd) {
                        if (hookOrder.RebarPositionNumber == i) {
                            hookList.Add(hookOrder.InverseOrientation);
                        }
                    }
                }
            }
            return hookList;
        }

        private List<bool> GetHookOrientationsAtStart() {
            List<bool> hookList = new List<bool>();
            if (reinforcement != null) {
                int numberOfRebars = reinforcement.GetNumberOfRebars();
                for (int i = 0; i < numberOfRebars; i++) {
                    foreach (HookInfo hookOrder in hooksAtStart) {
                        if (hookOrder.RebarPositionNumber == i) {
                            hookList.Add(hookOrder.InverseOrientation);
                        }
                    }
                }
            }
            return hookList;
        }

        /// <summary>
        ///     Find index of the longest rebar
        /// </summary>
        private int GetIndexOfLongestRebarFromList(List<List<Point>> pointList, int startRebarIndex, int endRebarIndex) {
            // Length here is the straight distance from a rebar's first point to its last, not the
            // path length. A closed shape therefore measures 0. The range is inclusive, and on
            // ties the earlier index wins.
            double maxLength = Double.MinValue;
            int returnIndex = startRebarIndex;

            for (int i = startRebarIndex; i <= endRebarIndex; i++) {
                double curRebarLenght = Distance.PointToPoint(pointList[i][0], pointList[i][pointList[i].Count - 1]);

                if (curRebarLenght > maxLength) {
                    returnIndex = i;
                    maxLength = curRebarLenght;
                }
            }

            return returnIndex;
        }

        private List<int> GetVisibleRebarPositionsFromReinforcement(Reinforcement rebar,
            ReinforcementBase reinforcementBase) {
            List<int> visibleRebarIndexes = new List<int>();

            // The exact type check means only a RebarGroup itself is converted. Any other
            // reinforcement reports the single index 0, and a failed conversion gives an empty
            // list.
            Type rebarType = rebar.GetType();
            if (rebarType == typeof(RebarGroup)) {
                bool isConvert = ConvertToExactSpacings(rebar as RebarGroup);
                if (isConvert) {
                    visibleRebarIndexes = GetVisibleRebarPositionsFromReinforcementGroup(rebar as RebarGroup,
                        reinforcementBase as ReinforcementGroup);
                }
            } else {
                visibleRebarIndexes.Add(0);
            }

            return visibleRebarIndexes;
        }

        private List<int> GetVisibleRebarPositionsFromReinforcementGroup(RebarGroup rebarGroup,
            ReinforcementGroup drawingGroup) {
            List<int> visibleRebarIndexes = new List<int>();

            // After conversion a group has Spacings.Count + 1 rebars, so the last index equals
            // Spacings.Count. Visibility values with no case here give an empty list.
            switch (drawingGroup.Attributes.ReinforcementVisibility) {
                case ReinforcementBase.ReinforcementVisibilityTypes.All: {
                    for (int i = 0; i < rebarGroup.Spacings.Count + 1; i++) {
                        visibleRebarIndexes.Add(i);
                    }
                    break;
                }
                case ReinforcementBase.ReinforcementVisibilityTypes.First: {
                    visibleRebarIndexes.Add(0);
                    break;
                }
                case ReinforcementBase.ReinforcementVisibilityTypes.Last: {
                    visibleRebarIndexes.Add(rebarGroup.Spacings.Count);
                    break;
                }
                case ReinforcementBase.ReinforcementVisibilityTypes.FirstAndLast: {
                    visibleRebarIndexes.Add(0);
                    visibleRebarIndexes.Add(rebarGroup.Spacings.Count);
                    break;
                }
                case ReinforcementBase.ReinforcementVisibilityTypes.OneInTheMiddle: {
                    // The chosen index is 35% of the spacing count, truncated: 10 spacings give
                    // index 3, and TwoInTheMiddle adds index 4 as well.
                    int middleBarHelper = (int)(rebarGroup.Spacings.Count*0.35);
                    visibleRebarIndexes.Add(middleBarHelper);
                    break;
                }
                case ReinforcementBase.ReinforcementVisibilityTypes.TwoInTheMiddle: {
                    int middleBarHelper = (int)(rebarGroup.Spacings.Count*0.35);
                    visibleRebarIndexes.Add(middleBarHelper);
                    visibleRebarIndexes.Add(middleBarHelper + 1);
                    break;
                }
                // The field also receives 0 here, but FillVisibleRebarPositions then replaces the
                // field with the returned list. The flag set here sends FillRebarPoints down its
                // custom branch.
                case ReinforcementBase.ReinforcementVisibilityTypes.Customized: {
                    visibleRebarIndexes.Add(0);
                    this.visibleRebarIndexes.Add(0);
                    isCustomPositioned = true;
                    break;
                }
            }

            return visibleRebarIndexes;
        }

        private void InitializeCultureFormat() {
            cultureFormat = new CultureInfo("en-US");
        }

        /// <summary>
        /// Uses the sign of the XY cross product of (start - end) and (test - end); Z is ignored.
        /// With start (0,0) and end (10,0), test (5,1) gives -10 and returns true, while (5,-1)
        /// gives 10 and returns false.
        /// </summary>
        private bool IsPointUnderLine(Point start, Point end, Point test) {
            bool isUnder = true;
            double result = ((start.X - end.X)*(test.Y - end.Y)) - ((test.X - end.X)*(start.Y - end.Y));
            if (result < 0) {
                isUnder = true;
            } else {
                isUnder = false;
            }

            return isUnder;
        }

        private Point ProjectPoint2D(Point point) {
            // A new point is returned, so the stored 3D point is left unchanged.
            Point point2D = new Point(point.X, point.Y, 0.0);
            return point2D;
        }

        #endregion
    }
}
