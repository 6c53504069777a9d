/*
 * Places a rebar marking in a Tekla drawing view: a distribution line across the rebars, small
 * lines and symbols at the rebar intersections, and a text line. DrawRebarGroupMarking is the
 * entry point. It picks the first reinforcement from the given lists and switches the model work
 * plane to the view's display coordinate system. It then computes point3 (FindPoint3Main, which
 * calls FindPoint3) and point4 (FindPoint4), draws the lines, symbols and text, and restores the
 * work plane. The methods share state through fields, so FindPoint3 must run before FindPoint3Main
 * reads rebarVector and rebarPointNumber.
 */
using System;
using System.Collections.Generic;
using cs_net_lib;
using RebarGroupMarking;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;
using Line = Tekla.Structures.Geometry3d.Line;
using DrawingLine = Tekla.Structures.Drawing.Line;
using View = Tekla.Structures.Drawing.View;
using Distance = Tekla.Structures.Geometry3d.Distance;
using WorkPlaneHandler = Tekla.Structures.Model.WorkPlaneHandler;
using TransformationPlane = Tekla.Structures.Model.TransformationPlane;
using Vector = Tekla.Structures.Geometry3d.Vector;
using Model = Tekla.Structures.Model.Model;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        private const string StandardAttributeFileName = "standard.sbl";
        private const string BackupAttributeFileName = "standard.sbl_csm038backup";
        private readonly Model model;

        private const double DistanceP2P3 = 15;
        /// <summary>
        /// Index into Constants.LineTypes that means no line: lines set to this type are built but
        /// never inserted.
        /// </summary>
        private const int EmptyLineType = 7;
        /// <summary>
        /// 45 and 90 degrees in radians, rounded to three decimals.
        /// </summary>
        private const double RadianAngle45Degrees = 0.785;
        private const double RadianAngle90Degrees = 1.571;

        private Point endPointLine2;
        private DrawingLine line1;
        private DrawingLine line2;
        private DrawingLine lineA;
        /// <summary>
        /// Intersection points with their small lines and symbol flags; FindPoint4 deduplicates and
        /// sorts this list.
        /// </summary>
        private List<LineAndSymbol> lineAndSymbolList;
        private DrawingLine lineB;
        /// <summary>
        /// Points already handled by DrawLine. The constructor does not create this list, so it
        /// must be assigned before DrawLine runs.
        /// </summary>
        private List<Point> listPoint;
        /// <summary>
        /// Farthest and nearest intersection from point3, set by FindPoint4 (both equal point3 when
        /// there are no intersections).
        /// </summary>
        private Point maxIntersect;
        private Point minIntersect;
        private bool parallelLinesX;
        private bool parallelLinesY;
        private RebarGroup rebarGroup;
        private List<RebGroup> rebarList;
        /// <summary>
        /// Index of the rebar shape point that starts the segment used for the marking; FindPoint3
        /// sets it and FindPoint3Main reads it.
        /// </summary>
        private int rebarPointNumber;
        private List<RebarSetGroup> rebarSetList;
        private List<RebarSingle> rebarSingle;
        /// <summary>
        /// Unit direction of that rebar segment, turned to point from point1 towards point2; set by
        /// FindPoint3.
        /// </summary>
        private Vector rebarVector;
        private Reinforcement reinforcement;
        private bool removeAttributeFile;
        private List<MarkObject> resultList;
        private SingleRebar singleRebar;
        /// <summary>
        /// Rotation applied to every symbol inserted by DrawSymbol2.
        /// </summary>
        private double symbolAngle;
        private Point textPoint;
        private View view;

        public CreateMarking(StructuresDataPlugin inputData, Model currentModel)
        {
            Data = inputData;
            model = currentModel;
            rebarList = new List<RebGroup>();
            rebarSingle = new List<RebarSingle>();
            rebarSetList = new List<RebarSetGroup>();
            resultList = new List<MarkObject>();
            rebarGroup = null;
            reinforcement = null;
            view = null;
            parallelLinesX = false;
            parallelLinesY = false;
            symbolAngle = 0.0;
            rebarVector = null;
            LineList = new List<Line>();
            Dialogs.SetSettings(String.Empty);

            lineAndSymbolList = new List<LineAndSymbol>();
            rebarPointNumber = 0;
        }

        private StructuresDataPlugin Data { get; set; }
        /// <summary>
        /// Candidate lines that DrawLine tries when the start of a distribution line falls outside
        /// lineA; each line's Direction is treated as the full segment, not a unit vector.
        /// </summary>
        private List<Line> LineList { get; set; }

        public void DrawLine(Point point, Point point3, int orientation, Vector vectorRebar, double move,
                             ref DrawSymbolParams drawSymbolParam, ref Point lastPoint)
        {
            // A point already in listPoint is skipped, and point is added to the list at the end,
            // so duplicate points give only one line.
            if (IsPointInList(point) == false)
            {
                // Offsets accumulate across calls through the ref parameter: DistanceA grows by
                // PropertyALineSymbol and MoveSummary by move on every drawn point. With
                // PropertyALineSymbol 5, successive calls offset by 0, 5, 10.
                double moveByA = drawSymbolParam.DistanceA;
                double moveByVector = drawSymbolParam.MoveSummary;
                Line lastGoodLine = drawSymbolParam.LastGoodLine;
                // xNew is point3 shifted along vectorRebar by the accumulated move; pointNew is
                // point shifted along rebarVector by the accumulated A distance.
                Point xNew = point3 + (Point) (vectorRebar*moveByVector*drawSymbolParam.Orientation);
                Point pointNew = point + (Point) (rebarVector*moveByA*orientation);
                DrawingLine lineB = new DrawingLine(view, xNew, pointNew);

                // Outside the two P1 line modes and the perpendicular mode, the start point is
                // moved onto lineA, or onto a line from LineList.
                if ((Data.MarkPointsType != MarkPointsType.LinesDecreaseFromPointP1)
                    && (Data.MarkPointsType != MarkPointsType.LinesIncreaseFromPointP1)
                    && (Data.MarkMainType != MarkMainType.PerpendicularLine))
                {
                    // Same A offset as pointNew, so the first guess for the start is parallel to
                    // the point's own shift.
                    lineB.StartPoint = point3 + (Point) (rebarVector*moveByA*orientation);

                    double AlineLength = Distance.PointToPoint(lineA.StartPoint, lineA.EndPoint);

                    double vectorResult;
                    // Infinite-line intersection; Point1 lies on the new line. When there is no
                    // result, lineB keeps the start set just above.
                    LineSegment li = Intersection.LineToLine(new Line(lineB.StartPoint, lineB.EndPoint),
                                                             new Line(lineA.StartPoint, lineA.EndPoint));
                    if (li != null)
                    {
                        // Projection of the intersection onto vectorRebar measured from lineA's
                        // start. It is compared with lineA's length, so it is a distance only when
                        // vectorRebar is unit length.
                        vectorResult = (vectorRebar.Dot(new Vector(li.Point1 - lineA.StartPoint)));
                        lineB.StartPoint = li.Point1;
                        // The intersection lies beyond lineA's ends, so the first LineList line
                        // whose segment contains it is used instead.
                        if ((Compare.LT(vectorResult, 0.0)) || (Compare.GT(vectorResult, AlineLength)))
                        {
                            Line lineC = new Line(lineB.StartPoint, lineB.EndPoint);
                            bool yLineFound = false;
                            // LineList is scanned in order and the first match wins. With an empty
                            // LineList the start stays at the point off lineA.
                            for (int j = 0; (j < LineList.Count) && (yLineFound == false); j++)
                            {
                                li = Intersection.LineToLine(lineC, LineList[j]);
                                if (li != null)
                                {
                                    Point aPoint = new Point(LineList[j].Origin);
                                    Vector yVector =
                                        new Vector((aPoint + (Point) LineList[j].Direction) - aPoint);
                                    yVector.Normalize();
                                    AlineLength = Distance.PointToPoint((aPoint + (Point) LineList[j].Direction),
                                                                        aPoint);
                                    vectorResult = (yVector.Dot(new Vector(li.Point1 - aPoint)));
                                    // Inclusive range: an intersection exactly at either end of
                                    // the segment counts as a hit.
                                    if ((Compare.GE(vectorResult, 0.0)) && (Compare.LE(vectorResult, AlineLength)))
                                    {
                                        lineB = new DrawingLine(view, li.Point1, pointNew);
                                        lastGoodLine = LineList[j];
                                        lastPoint = lineB.StartPoint;
                                        yLineFound = true;
                                    }
                                    else if (j == LineList.Count - 1)
                                    {
                                        li = Intersection.LineToLine(lineC, lastGoodLine);
                                        if (li != null)
                                        {
                                            lineB = new DrawingLine(view, li.Point1, pointNew);
                                            endPointLine2 = new Point(li.Point1);
                                            lastPoint = lineB.StartPoint;
                                        }
                                    }
                                }
                                else if (j == LineList.Count - 1)
                                {
                                    li = Intersection.LineToLine(lineC, lastGoodLine);
                                    if (li != null)
                                    {
                                        lineB = new DrawingLine(view, li.Point1, pointNew);
                                        endPointLine2 = new Point(li.Point1);
                                        lastPoint = lineB.StartPoint;
                                    }
                                }
                            }
                        }
                    }
                }

                // Colour and type come from the distribution settings. With the empty line type
                // nothing is inserted, but the offsets below still advance.
                lineB.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorDistribution);
                lineB.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeDistribution];
                if (Data.LineTypeDistribution != EmptyLineType)
                {
                    lineB.Insert();
                }

                // The accumulated offsets and the last matched line are written back, so the next
                // call continues from this one.
                moveByA = moveByA + Data.PropertyALineSymbol;
                moveByVector = moveByVector + move;
                listPoint.Add(point);
                drawSymbolParam.DistanceA = moveByA;
                drawSymbolParam.MoveSummary = moveByVector;
                drawSymbolParam.LastGoodLine = lastGoodLine;
            }
        }

        public void DrawRebarGroupMarking(View viewOrigin, Point point1, Point point2,
            List<RebGroup> rebarGroupList, List<RebarSingle> rebarSingleList, List<RebarSetGroup> rebarSetGroupList)
        {
            // The reference reinforcement is the first entry of the first non-empty list, in
            // priority order: groups, singles, then sets. A set contributes the first single rebar
            // of its first group.
            if (rebarGroupList != null && rebarGroupList.Count > 0)
            {
                rebarGroup = rebarGroupList[0].RebarGroup;
                reinforcement = rebarGroup;
            }
            else if (rebarSingleList != null && rebarSingleList.Count > 0)
            {
                singleRebar = rebarSingleList[0].SingleRebar;
                reinforcement = singleRebar;
            }
            else if (rebarSetGroupList != null && rebarSetGroupList.Count > 0)
            {
                singleRebar = rebarSetGroupList[0].SingleRebarList[0] as SingleRebar;
                reinforcement = singleRebar;
            }

            // All three lists must be non-null, because FindPoint3Main iterates each of them.
            rebarList = rebarGroupList;
            rebarSingle = rebarSingleList;
            rebarSetList = rebarSetGroupList;

            view = viewOrigin;

            CoordinateSystem displayTransformation = view.DisplayCoordinateSystem;

            // The current plane is saved and restored at the end. Setting the global plane first
            // and then the view's display system makes all geometry below use view coordinates.
            var handler = model.GetWorkPlaneHandler();
            TransformationPlane originalCoordinateSystem = handler.GetCurrentTransformationPlane();
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            var newTransformationPlane = new TransformationPlane(displayTransformation);
            handler.SetCurrentTransformationPlane(newTransformationPlane);

            if (SetFixedPlacingForSymbols() == false)
            {
                return;
            }

            Point mainPoint1 = null;
            Point mainPoint2 = null;

            // In the parallel modes, helpPoint lies 1000 units from point2 along the axis, so
            // point2 to helpPoint is an axis-parallel line. firstPoint3 is the fallback corner.
            // For point1 (0,0) and point2 (200,300) in X mode: helpPoint (1200,300), firstPoint3
            // (200,0). Other modes pass nulls.
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
            {
                mainPoint1 = new Point(point2.X + 1000, point2.Y, point2.Z);
                mainPoint2 = new Point(point2.X, point1.Y, point2.Z);
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                mainPoint1 = new Point(point2.X, point2.Y + 1000, point2.Z);
                mainPoint2 = new Point(point1.X, point2.Y, point2.Z);
            }

            Point point3 = FindPoint3Main(point1, point2, mainPoint1, mainPoint2);
            bool drawMiddleLineFlag;
            Point point5;
            // FindPoint4 may move point3; its return value (the farthest intersection, or point1)
            // is passed on under the name insertVector.
            Point insertVector = FindPoint4(point1, ref point3, out point5, out drawMiddleLineFlag);

            // point4 starts as point2 and may be changed by SetLine1AndLine2 through ref.
            Point point4 = point2;

            SetLine1AndLine2(point1, ref point4, ref point3, insertVector, point5);

            DrawLinesAndEndingLine(point1, point4, point3, drawMiddleLineFlag);
            SetAndDrawSymbols(point4, point3);

            // Text placement: perpendicular mode uses line2's start. Parallel modes use textPoint
            // if set, otherwise line2's start aligned with point4's Y (Y mode) or X (X mode). All
            // other modes use point4.
            if (Data.MarkMainType == MarkMainType.PerpendicularLine)
            {
                DrawTextLine(line2, line2.StartPoint);
            }
            else if (parallelLinesX || parallelLinesY)
            {
                if (textPoint != null)
                {
                    DrawTextLine(line2, textPoint);
                }
                else if (parallelLinesY)
                {
                    DrawTextLine(line2, new Point(line2.StartPoint.X, point4.Y));
                }
                else
                {
                    DrawTextLine(line2, new Point(point4.X, line2.StartPoint.Y));
                }
            }
            else
            {
                DrawTextLine(line2, point4);
            }

            RemoveFixedPlacingForSymbols();

            handler.SetCurrentTransformationPlane(originalCoordinateSystem);
        }

        /// <summary>
        /// Chooses the visualized or not-visualized settings by item.Visible. It draws the small
        /// line only when its ends differ in 2D and its type is not the empty type, and inserts the
        /// symbol only when item.DrawSymbol is set.
        /// </summary>
        public void DrawSymbol2(LineAndSymbol item)
        {
            Symbol symbol = null;
            Symbol.SymbolAttributes attributes = new Symbol.SymbolAttributes();

            SymbolInfo symbolInfo;

            if (item.Visible)
            {
                symbolInfo = new SymbolInfo(Data.SymbolFileVisualized, Data.PointSymbolVisualized);
                attributes.Height = Data.SymbolHeightVisualized;
                attributes.Color = GetTeklaColourByComboboxIndex(Data.SymbolColorVisualized);

                if ((item.LineSegment != null) &&
                    (Geo.CompareTwoPoints2D(item.LineSegment.Point1, item.LineSegment.Point2) == false))
                {
                    DrawingLine lineDraw = new DrawingLine(view, item.LineSegment.Point1, item.LineSegment.Point2);
                    lineDraw.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.SmallLineColorVisualized);
                    lineDraw.Attributes.Line.Type = Constants.LineTypes[Data.SmallLineTypeVisualized];
                    if (Data.SmallLineTypeVisualized != EmptyLineType)
                    {
                        lineDraw.Insert();
                    }
                }
            }
            else
            {
                symbolInfo = new SymbolInfo(Data.SymbolFileNotVisualized, Data.PointSymbolNotVisualized);
                attributes.Height = Data.SymbolHeightNotVisualized;
                attributes.Color = GetTeklaColourByComboboxIndex(Data.SymbolColorNotVisualized);

                if ((item.LineSegment != null) &&
                    (Geo.CompareTwoPoints2D(item.LineSegment.Point1, item.LineSegment.Point2) == false))
                {
                    DrawingLine lineDraw = new DrawingLine(view, item.LineSegment.Point1, item.LineSegment.Point2);
                    lineDraw.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.SmallLineColorNotVisualized);
                    lineDraw.Attributes.Line.Type = Constants.LineTypes[Data.SmallLineTypeNotVisualized];
                    if (Data.SmallLineTypeNotVisualized != EmptyLineType)
                    {
                        lineDraw.Insert();
                    }
                }
            }

            if (item.DrawSymbol)
            {
                // All symbols share symbolAngle and use point placing.
                attributes.Angle = symbolAngle;
                attributes.PreferredPlacing = PreferredSymbolPlacingTypes.PointPlacingType();
                symbol = new Symbol(view, item.Point, symbolInfo, attributes);
                symbol.Insert();
            }
        }

        public Point FindPoint3(Point point1, Point point2, Reinforcement rebar, Point helpPoint, Point firstPoint3)
        {
            // Only the first geometry returned is used to find the segment direction.
            System.Collections.ArrayList geomRebarArray = rebar.GetRebarGeometries(false);
            var singleGeomRebProp = geomRebarArray[0] as RebarGeometry;
            var point3 = new Point();
            if (singleGeomRebProp != null)
            {
                var rebGeomPoints = singleGeomRebProp.Shape.Points;
                int pointNumber = GetRebarNumber(rebar, point1);
                rebarPointNumber = pointNumber;

                // Segment from shape point pointNumber to the next one, which
                // FindPoint3RepairNewVector may replace.
                var vector = new Vector((Point) (rebGeomPoints[pointNumber + 1]) - (Point) (rebGeomPoints[pointNumber]));

                FindPoint3RepairNewVector(geomRebarArray, rebGeomPoints, pointNumber, ref vector);

                Vector rVector;
                // With a horizontal component, rVector is the segment turned -90 degrees in the XY
                // plane, and the segment's Z is dropped: (3,4,5) gives rVector (4,-3,0) and vector
                // (3,4,0). A vertical segment (0,0,7) gives rVector (-7,0,0).
                if (Compare.NZ(vector.X) || Compare.NZ(vector.Y))
                {
                    rVector = new Vector(vector.Y, -1*vector.X, 0);
                    vector.Z = 0;
                }
                else
                {
                    rVector = new Vector(-vector.Z, vector.Y, vector.X);
                }

                // These four modes get point3 from FindPoint3Internal and return here, so
                // rebarVector is not updated below.
                if ((Data.MarkMainType == MarkMainType.LineOnRebarLine) || (Data.MarkMainType == MarkMainType.LineWithAngles)
                    || (Data.MarkMainType == MarkMainType.PerpendicularLine) || (Data.MarkMainType == MarkMainType.ParallelAndPerpendicular))
                {
                    return FindPoint3Internal(point1, point2, rebar, ref vector, ref rVector);
                }

                if (helpPoint != null)
                {
                    // point3 is where the help line through point2 meets the perpendicular through
                    // point1. If the lines do not intersect, the parallel modes fall back to
                    // firstPoint3. If helpPoint is null, point3 stays at the origin.
                    var l = Intersection.LineToLine(new Line(point2, helpPoint), new Line(point1, rVector));
                    if (l != null)
                    {
                        point3 = new Point(l.Point1);
                    }
                    else
                    {
                        if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
                        {
                            point3 = new Point(firstPoint3);
                        }
                        if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
                        {
                            point3 = new Point(firstPoint3);
                        }
                    }

                }
                rebarVector = vector;
                // The rebar direction is flipped when it does not point from point1 towards
                // point2; a zero dot product also flips it.
                double tempVector = rebarVector.Dot(new Vector(point2 - point1));
                if (Compare.LE(tempVector, 0.0))
                {
                    rebarVector *= -1.0;
                }
                rebarVector.Normalize();
            }
            return point3;
        }

        public Point FindPoint3Main(Point point1, Point point2, Point helpPoint, Point firstPoint3)
        {
            var point3 = new Point();
            if (reinforcement != null)
            {
                // Select refreshes the reinforcement from the model before its geometry is read.
                reinforcement.Select();
                point3 = FindPoint3(point1, point2, reinforcement, helpPoint, firstPoint3);
            }
            var rebarStartPoint = new Point();
            var rebarEndPoint = new Point();
            if (rebarGroup != null)
            {
                rebarStartPoint = rebarGroup.StartPoint;
                rebarEndPoint = rebarGroup.EndPoint;
            }
            else if (singleRebar != null)
            {
                var geomRebarArray = singleRebar.GetRebarGeometries(false);
                var singleGeomRebProp = geomRebarArray[0] as RebarGeometry;
                if (singleGeomRebProp != null)
                {
                    int pointNumber = rebarPointNumber;
                    var rebGeomPoints = singleGeomRebProp.Shape.Points;
                    rebarStartPoint = rebGeomPoints[pointNumber] as Point;
                    rebarEndPoint = rebGeomPoints[pointNumber + 1] as Point;
                }
            }
            // When point3 coincides with point1, the direction is replaced by rebarVector turned
            // +90 degrees in XY: (1,0,0) becomes (0,1,0). A vertical vector (0,0,1) becomes
            // (-1,0,0).
            Vector point3Vector = new Vector(point3 - point1);
            Vector vT = new Vector((Point) (rebarVector));

            if (Compare.ZR(point3Vector.X) && Compare.ZR(point3Vector.Y) && Compare.ZR(point3Vector.Z))
            {
                if (Compare.NZ(vT.X) || Compare.NZ(vT.Y))
                {
                    point3Vector = new Vector(-vT.Y, vT.X, vT.Z);
                }
                else
                {
                    point3Vector = new Vector(-vT.Z, vT.Y, vT.X);
                }
            }

            // Intersections are collected for every group and single rebar with index 0. Set
            // groups pass a null rebar and their own index.
            for (int counter = 0; counter < rebarList.Count; counter++)
            {
                ReturnIntersections(rebarList[counter].RebarGroup, point3Vector, point3,
                                    point1, vT, rebarList[counter].ReinforcementGroup, 0);
            }

            for (int counter = 0; counter < rebarSingle.Count; counter++)
            {
                ReturnIntersections(rebarSingle[counter].SingleRebar, point3Vector, point3,
                    point1, vT, rebarSingle[counter].ReinforcementSingle, 0);
            }

            for (var i = 0; i < rebarSetList.Count; i++)
            {
                var setSingleRebar = rebarSetList[i];
                ReturnIntersections(null, point3Vector, point3, point1, vT,
                    setSingleRebar.ReinforcementSetGroup, i);
            }

            if (Compare.EQ(point1.X, point3.X))
            {
                rebarStartPoint.X = point3.X;
                rebarEndPoint.X = point3.X;
            }
            if (Compare.EQ(point1.Y, point3.Y))
            {
                rebarStartPoint.Y = point3.Y;
                rebarEndPoint.Y = point3.Y;
            }
            if (Compare.EQ(point1.Z, point3.Z))
            {
                rebarStartPoint.Z = point3.Z;
                rebarEndPoint.Z = point3.Z;
            }
            return point3;
        }

		public Point FindPoint4(Point point1, ref Point point3, out Point point5, out bool drawLine)
		{
			// Defaults for an empty intersection list: point4 is point1, point5 is point3, and no
			// middle line is drawn.
			point5 = new Point(point3);
			Point point4 = point1;

			drawLine = false;
			maxIntersect = new Point();
			minIntersect = new Point();
			if ((lineAndSymbolList != null) && (lineAndSymbolList.Count > 0))
			{
				// Duplicates are removed before sorting. Afterwards the list is reversed if
				// needed, so its first entry is the one nearer point3 and its last the farther.
				RemoveEqualPointFromList(ref lineAndSymbolList);

				lineAndSymbolList.Sort(CompareIntersectDistances);
				maxIntersect = lineAndSymbolList[lineAndSymbolList.Count - 1].Point;
				minIntersect = lineAndSymbolList[0].Point;

				double max = Distance.PointToPoint(maxIntersect, point3);

				if (Compare.LT(max, Distance.PointToPoint(minIntersect, point3)))
				{
					lineAndSymbolList.Reverse();
					maxIntersect = lineAndSymbolList[lineAndSymbolList.Count - 1].Point;
					minIntersect = lineAndSymbolList[0].Point;
				}
				// point4 is the intersection farthest from point3.
				point4 = new Point(maxIntersect);

				// If CompareThreePoints gives a new point3, the middle line is drawn from the
				// nearest intersection (point5). Otherwise, with distinct ends, the check is
				// retried with the roles swapped; a different result moves point3 and point5
				// together without a middle line.
				Point point3New = CompareThreePoints(maxIntersect, minIntersect, point3, false);

				if (point3New != null)
				{
					point5 = new Point(minIntersect);
					point3 = point3New;
					drawLine = true;
				}
				else
				{
					if (Point.AreEqual(maxIntersect, minIntersect) == false)
					{
						point3New = CompareThreePoints(minIntersect, maxIntersect, point3, true);
						if ((point3New != null) && (Point.AreEqual(point3New, point3) == false))
						{
							point3 = point3New;
							point5 = point3New;
						}
					}
				}
			}
			else
			{
				maxIntersect = point3;
				minIntersect = point3;
			}
			return point4;
		}

		/// <summary>
		/// Returns the model folder plus "\attributes\", or an empty string if reading the model
		/// info throws, so callers must treat an empty result as no path.
		/// </summary>
		public string GetPathToModelAttributesDirectory()
        {
            string attributesPath = string.Empty;
            try
            {
                Tekla.Structures.Model.ModelInfo modelInfo = model.GetInfo();

                attributesPath = modelInfo.ModelPath + "\\attributes\\";
            }
            catch (Exception)
            {
                attributesPath = string.Empty;
            }

            return attributesPath;
        }

        /// <summary>
        /// Maps a combobox index to a colour name in Constants.SymbolColorComboboxColorNames, then
        /// finds that name among the DrawingColors names. GetNames and GetValues list members in
        /// the same order, so the found index selects the matching value. The name must match a
        /// member: with no match FindIndex gives -1, which GetValue rejects with an exception.
        /// </summary>
        public DrawingColors GetTeklaColourByComboboxIndex(int colourComboboxSelectedIndex)
        {
            var teklaColour = DrawingColors.Black;
            var drawingColours = Enum.GetValues(typeof(DrawingColors));
            var drawingColoursNames = Enum.GetNames(typeof(DrawingColors));
            int foundIndex = Array.FindIndex(
                drawingColoursNames, colorName => colorName.Equals(Constants.SymbolColorComboboxColorNames[colourComboboxSelectedIndex]));

            if (Enum.IsDefined(typeof(DrawingColors), drawingColours.GetValue(foundIndex)))
            {
                teklaColour = (DrawingColors) drawingColours.GetValue(foundIndex);
            }

            return teklaColour;
        }

        public void SetAndDrawSymbol(LineAndSymbol item, Vector insertVector)
        {
            SmallLineOption temporarySmallLineOption = SmallLineOption.NoLineNoSymbol;
            // The item is changed in place: its point is moved by insertVector before drawing.
            item.Point += (Point) insertVector;

            if (item.Visible)
            {
                temporarySmallLineOption = Data.SmallLineOptionVisualized;
            }
            else
            {
                temporarySmallLineOption = Data.SmallLineOptionNotVisualized;
            }

            if (item.LineSegment != null)
            {
                // For part and rebar anchored lines, only the far end moves, so the line stays
                // attached to the part or rebar. When HasVectorGoodDirection reports a negative
                // result, the far end is rebuilt past the symbol point along the line's direction.
                // For Point1 (0,0), item point (0,10) and length 5, Point2 becomes (0,15).
                if ((temporarySmallLineOption == SmallLineOption.FromPartNoSymbol)
                    || (temporarySmallLineOption == SmallLineOption.FromPartWithSymbol)
                    || (temporarySmallLineOption == SmallLineOption.FromRebarNoSymbol)
                    || (temporarySmallLineOption == SmallLineOption.FromRebarWithSymbol))
                {
                    item.LineSegment.Point2 += (Point) insertVector;

                    if (HasVectorGoodDirection(item.LineSegment.Point1, item.Point, item.LineSegment.Point2) < 0)
                    {
                        double temporaryLineLength;
                        var dirVector = new Vector(item.Point - item.LineSegment.Point1);
                        dirVector.Normalize();
                        if (item.Visible)
                        {
                            temporaryLineLength = Data.LineLengthSmallVisualized;
                        }
                        else
                        {
                            temporaryLineLength = Data.LineLengthSmallNotVisualized;
                        }

                        item.LineSegment.Point2 = item.Point + (Point) (dirVector*temporaryLineLength);
                    }
                }
                // Lines measured from the marking line move as a whole with the symbol. Any other
                // option leaves the segment as it is.
                if ((temporarySmallLineOption == SmallLineOption.FromLineNoSymbol)
                    || (temporarySmallLineOption == SmallLineOption.FromLineWithSymbol))
                {
                    item.LineSegment.Point1 += (Point) insertVector;
                    item.LineSegment.Point2 += (Point) insertVector;
                }
            }
            // The symbol is drawn in every case; DrawSymbol2 decides whether the small line and
            // the symbol are actually inserted.
            DrawSymbol2(item);
        }
    }
}
