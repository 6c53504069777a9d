/*
 * Computes the geometry for marking reinforcement in a drawing view: the points where rebar
 * segments cross the marking line, the distances used by the ending line, and the ending, leader
 * and help lines themselves. ReturnIntersections collects intersection points and the matching
 * nearest points on the rebar, then passes them on to CountAndSetIntersections.
 * SetEndingLineDistances sets the parallelLinesX and parallelLinesY flags, and
 * SetEndingLineForNotParallelLines reads them; its last branch chains SetEndingLineDistanceLine1
 * into SetEndingLineDistanceContinue. Most methods read and rewrite shared fields (line1, line2,
 * lineA, lineB, minIntersect, maxIntersect, lineAndSymbolList, LineList) instead of returning
 * values, so results depend on what earlier calls left in them.
 */
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using Line = Tekla.Structures.Drawing.Line;
using GeoLine = Tekla.Structures.Geometry3d.Line;
using Point = Tekla.Structures.Geometry3d.Point;
using Tekla.Structures;
using cs_net_lib;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        #region First calculations

        //this procedure creates a list of all required intersections, 
        //calls method for setting selected intersections on the view and 
        //calls method for drawing symbols
        private void ReturnIntersections(Reinforcement rebarGroup, Vector vector, Point origin, Point point1, Vector perpendVector, ReinforcementBase reinforce, int listOrder = 0)
        {
            // Filled in step with resultRebarPointsList: each hit adds one entry to both lists, so
            // the same index refers to the same intersection in each.
            var resultList = new List<Point>(); //list of intersections betweeen rebar and input params geometry
            var resultRebarPointsList = new List<Point>();
            Vector resultRebarVector = new Vector(), resultRebarTempVector = new Vector();
            RebarSet rebarSet = null;
            List<Reinforcement> rebarList = null;

            // The direction is normalized in place before any intersection is computed with it.
            vector.Normalize();

            // Z is dropped only when the direction has some X or Y component, so intersections are
            // taken in the view plane; a purely vertical direction keeps its Z.
            if (cs_net_lib.Compare.NZ(vector.X) || cs_net_lib.Compare.NZ(vector.Y))
                vector.Z = 0;
            if (cs_net_lib.Compare.NZ(origin.X) || cs_net_lib.Compare.NZ(origin.Y))
                origin.Z = 0;

            var rebars = new ArrayList();
            int rebarNumber = 0;
            //for Groups of rebars
            if (rebarGroup != null)
            {
                // The group is selected before its geometry is read.
                rebarGroup.Select();
                rebars = rebarGroup.GetRebarGeometries(false);
                // The segment index returned here decides the loop below: zero or more means only
                // that segment of each rebar is tested, and a negative value means every segment
                // is tested.
                rebarNumber = GetRebarNumber(rebars, point1, origin);
            }
            else //for Sets of rebars
            {
                // For rebar sets, listOrder picks which stored set to use, and each single rebar
                // in it gives one geometry.
                RebarSetGroup rebarSetGp = rebarSetList[listOrder];
                rebarSet = rebarSetGp.RebarSet;
                rebarList = rebarSetList[listOrder].SingleRebarList;
                for (int i = 0; i < rebarList.Count; i++)
                {
                    var singleRebar = rebarList[i] as SingleRebar;
                    singleRebar.Select();
                    rebars.Add(singleRebar.GetSingleRebar(0, false));
                }
                // Reversing the collected geometries means they are processed in the opposite
                // order to SingleRebarList, which itself keeps its order.
                rebars.Reverse();
                rebarNumber = GetRebarNumber(rebars, point1, origin);
            }

            var intersectPointList = new List<Point>();
            foreach (RebarGeometry rebar in rebars)
            {
                if (rebar != null)
                {
                    ArrayList points = rebar.Shape.Points;

                    if (rebarNumber >= 0)
                    {
                        int i = rebarNumber;
                        // AddIntersect returns null when there is no hit; through its ref
                        // arguments it also adds to intersectPointList and may update
                        // resultRebarTempVector.
                        var rebarPoint = AddIntersect(points, i, origin, ref intersectPointList, vector, perpendVector, ref resultRebarTempVector);
                        if (rebarPoint != null)
                        {
                            resultList.Add(rebarPoint);
                            // The nearest point is taken on the segment from point i to point i+1;
                            // resultRebarVector is passed by ref and may be rewritten on every
                            // hit, so the value handed on is whatever the last hit left.
                            resultRebarPointsList.Add(GetNearestPointOnRebar(points[i] as Point, points[i + 1] as Point, rebarPoint, ref resultRebarVector));
                        }
                    }
                    else
                    {
                        // With 4 shape points this tests segments 0-1, 1-2 and 2-3; at i = 3 the i
                        // + 1 < Count check skips it because there is no following point.
                        for (int i = 0; i < points.Count; i++)
                        {
                            if (i + 1 < points.Count)
                            {
                                var rebarPoint = AddIntersect(points, i, origin, ref intersectPointList, vector, perpendVector, ref resultRebarTempVector);
                                if (rebarPoint != null)
                                {
                                    resultList.Add(rebarPoint);
                                    resultRebarPointsList.Add(GetNearestPointOnRebar(points[i] as Point, points[i + 1] as Point, rebarPoint, ref resultRebarVector));
                                }
                            }
                        }
                    }
                }
            }

            // For a group, RebarList and RebarSet stay null; for a set, RebarGroup is null, so
            // later code can tell the two cases apart.
            var intersectParams = new MainIntersectParams
            {
                RebarGroup = rebarGroup,
                Reinforcement = reinforce,
                Origin = origin,
                RebarList = rebarList,
                Vector = vector,
                RebarSet = rebarSet
            };
            CountAndSetIntersections(resultList, resultRebarPointsList, resultRebarVector, rebars, resultRebarTempVector,
                rebarNumber, intersectParams);
        }

        /// <summary>
        /// Law of sines: given sides a and c and angle A in degrees, it finds C = asin(sin A · c /
        /// a), then B = 180 − A − C and b = a / sin A · sin B. Example: a = 10, c = 5, A = 30 gives
        /// C ≈ 14.48°, B ≈ 135.52°, b ≈ 14.01. Only the acute value of C from Asin is used.
        /// </summary>
        private double ReturnThirdSide(double sideA, double sideC, double angleA, ref double angleB)
        {
            double sideB = -1;
            double angleAInRadians = angleA*Math.PI/180;
            double calculatedAngleC = Math.Asin(Math.Sin(angleAInRadians)*sideC/sideA);
            // When C is not positive, or when Asin returns NaN because the ratio is above 1, the
            // method returns −1 and leaves angleB unchanged.
            if (calculatedAngleC > 0)
            {
                calculatedAngleC = calculatedAngleC*180/Math.PI;
                double newAngleB = 180 - angleA - calculatedAngleC;
                sideB = sideA/Math.Sin(angleAInRadians)*Math.Sin(newAngleB*Math.PI/180);
                angleB = newAngleB;
            }
            return sideB;
        }

        #endregion

        #region Setting intersections

        private void SetAndDrawSymbols(Point point2, Point point3)
        {
            if (lineAndSymbolList != null)
            {
                // If no symbol line has been chosen yet, line2 takes that role and is added to
                // LineList only when IsLineInList does not already find it.
                if (lineA == null)
                {
                    lineA = line2;
                    if (!IsLineInList(line2))
                    {
                        LineList.Add(new GeoLine(line2.StartPoint, line2.EndPoint));
                    }
                }

                GetSymbolAngle();

                var symbolLine = new Vector(lineA.EndPoint - lineA.StartPoint);
                symbolLine.Normalize();
                rebarVector.Normalize();

                // With only-center marking, or when the A-line symbol length is zero or less, each
                // entry is drawn on its own by DrawSymbol2 and no anchor point is used.
                if (Data.MarkPointsType == MarkPointsType.OnlyCenter || cs_net_lib.Compare.LE(Data.PropertyALineSymbol, 0))
                {
                    if (lineAndSymbolList != null)
                    {
                        for (int i = 0; i < lineAndSymbolList.Count; i++)
                        {
                            DrawSymbol2(lineAndSymbolList[i]);
                        }
                    }
                }
                else if (Data.MarkPointsType !=
                         MarkPointsType.OnlyCenter &&
                         cs_net_lib.Compare.GT(Data.PropertyALineSymbol, 0))
                {
                    // For a symbol line parallel to line1, SetSymbolLineAndRebarVector may adjust
                    // symbolLine around point3 before the symbols are placed.
                    if (AreLinesParallel(line1, lineA))
                    {
                        SetSymbolLineAndRebarVector(point3, ref symbolLine);
                    }

                    // True for both P1-based point types, whether lines increase or decrease.
                    bool isAtPointP2Direction =  Data.MarkPointsType == MarkPointsType.LinesDecreaseFromPointP1 || Data.MarkPointsType == MarkPointsType.LinesIncreaseFromPointP1;

                    if (Data.MarkMainType == MarkMainType.PerpendicularLine && Data.MarkEndingType == MarkEndingType.WithEndingLine)
                    {
                        // Only for a perpendicular line with an ending line, and only when point2
                        // and point3 differ, are symbols anchored at the end of lineA; every other
                        // case anchors them at its start.
                        if (isAtPointP2Direction && !Point.AreEqual(point2, point3))
                        {
                            DrawSymbols(lineAndSymbolList, lineA.EndPoint, symbolLine);
                        }
                        else
                        {
                            DrawSymbols(lineAndSymbolList, lineA.StartPoint, symbolLine);
                        }
                    }
                    else
                    {
                        DrawSymbols(lineAndSymbolList, lineA.StartPoint, symbolLine);
                    }

                }
            }
        }

        private void SetCustomizedIntersect(IntersectParams intersectParams, ArrayList rebars, RebarGroup rebarGroup2, Vector vectorRebar, Point origin, Vector vector, int number)
        {
            int i;
            // When the option hides lines, symbols and help lines, the existing results get no
            // symbol entries, but the customized point below is still added.
            if (Data.SmallLineOptionNotVisualized != SmallLineOption.NoLineNoSymbolNoHelpLine)
            {
                for (i = 0; i < intersectParams.Result.Count; i++)
                {
                    //if it is done for first and last rebar point
                    if (Data.FirstAndLast == 1)
                    {
                        // With FirstAndLast set to 1, only the first and last intersections get
                        // symbol entries; otherwise every one does.
                        if (i == 0 || i == intersectParams.Result.Count - 1)
                        {
                            lineAndSymbolList.Add(LineAndSymbolCalculation(intersectParams.Result[i], false, intersectParams.RebarSolid, intersectParams.ResultRebarPointList[i],intersectParams.RebarVector));
                        }
                    }
                    else
                    {
                        lineAndSymbolList.Add(LineAndSymbolCalculation(intersectParams.Result[i], false, intersectParams.RebarSolid, intersectParams.ResultRebarPointList[i], intersectParams.RebarVector));
                    }
                }
            }

            var rebarList = GetRebarPoints(rebars);
            var resultList = GetCustomizedRebarPoints(rebarList, 0, intersectParams.RebarCount - 1, intersectParams.DrawingGroup.ReinforcementCustomPosition, rebarGroup2.StartPoint, rebarGroup2.EndPoint, false);
            var resultRebarVector = intersectParams.RebarVector;
            if (resultList.Count > 0)
            {
                var newPoint = new Point();
                //if there are more points than we are setting the symbol for this rebar number, we do intersect for next two points
                LineSegment lineSegment;
                // If number is not a valid index into the customized points, the first point is
                // used.
                if (resultList.Count > number)
                {
                    // The line through the chosen rebar point along vectorRebar is intersected
                    // with the marking line through origin along vector.
                    lineSegment = Intersection.LineToLine(new GeoLine(resultList[number], vectorRebar), new GeoLine(origin, vector));
                }
                else
                {
                    lineSegment = Intersection.LineToLine(new GeoLine(resultList[0], vectorRebar),
                                                                new GeoLine(origin, vector));
                }
                if (lineSegment != null) {
                    // Point1 is used unless it lies off the Z = 0 plane and a Point2 exists, in
                    // which case Point2 is used.
                    if (cs_net_lib.Compare.NZ(lineSegment.Point1.Z) && lineSegment.Point2 != null)
                    {
                        newPoint = new Point(lineSegment.Point2);
                    }
                    else
                    {
                        newPoint = new Point(lineSegment.Point1);
                    }

                    intersectParams.Result.Add(newPoint);

                    // The segment for the nearest point runs from number to number+1 when that
                    // exists; the fallback reads resultList[1], so it relies on at least two
                    // customized points.
                    if (resultList.Count > number + 1)
                    {
                        intersectParams.ResultRebarPointList.Add(GetNearestPointOnRebar(resultList[number], resultList[number + 1], newPoint, ref resultRebarVector));
                    }
                    else
                    {
                        intersectParams.ResultRebarPointList.Add(GetNearestPointOnRebar(resultList[0], resultList[1], newPoint, ref resultRebarVector));
                    }

                    intersectParams.RebarVector = resultRebarVector;
                    // Unlike the entries above, the new point is flagged true, and its rebar point
                    // is the entry just appended to ResultRebarPointList.
                    lineAndSymbolList.Add(LineAndSymbolCalculation(newPoint, true, intersectParams.RebarSolid, intersectParams.ResultRebarPointList[intersectParams.ResultRebarPointList.Count - 1], intersectParams.RebarVector));
                }
            }
        }
        #endregion

        #region Drawing Lines and Texts

        private Point SetDrawTextVectorAndOrientation(Line line, Point point, out int orientationChange, out Vector vectorLine, out Vector vectorNormal, out Vector vectorLineEnd)
        {
            orientationChange = -1;
            Point textPoint = point;

            // The line direction runs from end to start and is flattened to the XY plane.
            vectorLine = new Vector(line.StartPoint - line.EndPoint);
            vectorLine.Z = 0;
            // (y, −x, 0) turns the direction 90° clockwise: a direction of (1, 0, 0) gives a
            // normal of (0, −1, 0). The normal is computed before SetTextLineVector, so later
            // changes to vectorLine do not reach it.
            vectorNormal = new Vector(vectorLine.Y, -vectorLine.X, 0);
            vectorNormal.Normalize();

            // SetTextLineVector may change the line vector, the orientation flag and the text
            // point through its ref arguments.
            SetTextLineVector(line, ref vectorLine, ref orientationChange, ref textPoint);

            vectorLineEnd = new Vector(vectorLine);

            // vectorLineEnd is reversed only when SetTextLineVector itself set orientation 1; when
            // the branch below sets it, vectorLineEnd keeps its direction and only the returned
            // flag changes.
            if (orientationChange == 1)
            {
                vectorLineEnd = vectorLineEnd * -1;
            }
            else
            {
                bool test1 = Data.MarkMainType == MarkMainType.PerpendicularLine && Data.MarksPosition != MarkPosition.AtRightSideP2 ||
                    Data.MarkMainType == MarkMainType.ParallelAndPerpendicular && Data.MarkDirection !=  MarkDirection.Right;
                bool test2 =             Data.MarkMainType == MarkMainType.Customized || Data.MarkMainType == MarkMainType.LineWithAngles;
                // The flag is forced to 1 in two cases. For perpendicular or
                // parallel-and-perpendicular types, outside the listed position and direction
                // values, line1 must run left to right and its start must lie below line2's end.
                // For customized and angled types, line2 must run upward and right to left.
                if (test1 && cs_net_lib.Compare.LT(line1.StartPoint.Y, line2.EndPoint.Y) &&cs_net_lib.Compare.LT(line1.StartPoint.X, line1.EndPoint.X) || 
                    test2 && cs_net_lib.Compare.LT(line2.StartPoint.Y, line2.EndPoint.Y) && cs_net_lib.Compare.GT(line2.StartPoint.X, line2.EndPoint.X))
                {
                    orientationChange = 1;
                }
            }

            return textPoint;
        }

        private Line SetEndingLineDistanceContinue(Point point2, List<Vector> vectorList, double mainDistance, double distanceC, int orientation, Vector perpendLine2, out List<Line> helpLineList)
        {
            // The two B properties together are the length kept back from the leader line: with a
            // distance of 50, B1 = 5 and B2 = 10, the leader segment is 35 long.
            double extraLength = Data.PropertyB1 + Data.PropertyB2;
            Line line3 = null;
            helpLineList = new List<Line>();
            Line helpLine = null, helpLine2 = null;

            double distance = mainDistance;
            var vectorLine = vectorList[0];
            var perpendLine = vectorList[1];

            // point3 lies distanceC back from line2's start along the first vector in the list.
            var point3 = new Point(line2.StartPoint - vectorLine * distanceC);

            // For axis-parallel types the distance is recomputed as the plain X or Y gap between
            // point3 and point2, rounded to 3 decimals.
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
            {
                distance = System.Math.Round(System.Math.Abs(point3.X - point2.X), 3);
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                distance = System.Math.Round(System.Math.Abs(point3.Y - point2.Y), 3);
            }
            if (Data.MarkMainType == MarkMainType.LineWithAngles)
            {
                // perpendLine2 is only set by SetEndingLineDistanceLine1 under this same A1/A2
                // condition, so it is not null here; the smaller of the two distances to point2
                // shifted ±C across line2 is kept.
                if (cs_net_lib.Compare.NZ(Data.PropertyA1) || cs_net_lib.Compare.NZ(Data.PropertyA2))
                {
                    var dist1 = Distance.PointToPoint(point3, point2 + Data.PropertyC * orientation * perpendLine2);
                    distance = Distance.PointToPoint(point3, point2 - Data.PropertyC*orientation*perpendLine2);
                    if (cs_net_lib.Compare.GT(distance, dist1))
                    {
                        distance = dist1;
                    }
                }
            }

            // Lines are built only when the distance exceeds B1 + B2; otherwise line3 stays null
            // and both help-line entries are null.
            if (cs_net_lib.Compare.GT(distance, Data.PropertyB2 + Data.PropertyB1))
            {
                // line1's start is moved back by distanceC unless it is the minimum intersection
                // point.
                if (!Point.AreEqual(line1.StartPoint, minIntersect))
                {
                    line1.StartPoint = line1.StartPoint - vectorLine*distanceC;
                }
                line3 = new Line(view, line1.StartPoint, point3);

                helpLine2 = new Line(view, point3, point3 + perpendLine * (distance - extraLength));
                point3 = new Point(point3 + perpendLine*(distance-extraLength));

                helpLine2.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                helpLine2.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                // The leader is inserted into the view only when the leader line-type index is not
                // 7; otherwise it is built but not inserted.
                if (Data.LineTypeLeader != 7)
                {
                    helpLine2.Insert();
                }
                // This second help line is only created here, not inserted, and it ends B1 short
                // of point2.
                helpLine = new Line(view, point3, point2 - perpendLine*Data.PropertyB1);

                // Moving line2's start keeps it joined to the end of the help line just created.
                line2.StartPoint = new Point(point2 - perpendLine*Data.PropertyB1);
            }

            // The list always holds two entries in this order, help line then leader, possibly
            // null, and callers read them by index.
            helpLineList.Add(helpLine);
            helpLineList.Add(helpLine2);

            return line3;
        }

        private void SetEndingLineDistanceLine1(Point point2, Point point3, Vector vectorLine1, Vector vectorLine2,
                                                ref double distance, ref int oriententation,
                                                out Vector perpendLine2)
        {
            // C is the offset of the shifted line; its sign sets the sign of the resulting
            // distance.
            double distanceC = Data.PropertyC;
            perpendLine2 = null;

            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis || Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
                {
                    // Orientation is only ever set to −1 here, never back to 1, so the caller's
                    // value stands otherwise.
                    if (cs_net_lib.Compare.LT(line1.EndPoint.Y, point2.Y))
                    {
                        oriententation = -1;
                    }
                    // line1 is intersected with a horizontal line C away from point3; the 1000
                    // offset only supplies a second point for that line's direction.
                    var intersection = Intersection.LineToLine(new GeoLine(line1.StartPoint, vectorLine1),new GeoLine(new Point(point3.X, point3.Y - distanceC * oriententation),new Point(point3.X + 1000, point3.Y - distanceC * oriententation)));
                    if (intersection != null)
                    {
                        distance = Math.Abs(intersection.Point1.X - point3.X);
                        // The distance is the hypotenuse of C and the horizontal gap: C = 30 and a
                        // gap of 40 give 50, made negative when C is negative.
                        distance = Math.Round(Math.Sqrt(distanceC * distanceC + distance * distance), 3);
                        if (cs_net_lib.Compare.LT(Data.PropertyC, 0))
                        {
                            distance = distance*-1;
                        }
                    }
                }
                else
                {
                    // The Y-axis case mirrors the X case: a vertical line C away from point3, with
                    // orientation flipped when line1 ends to the right of point2.
                    if (cs_net_lib.Compare.GT(line1.EndPoint.X, point2.X))
                    {
                        oriententation = -1;
                    }
                    var intersection = Intersection.LineToLine(new GeoLine(line1.StartPoint, vectorLine1), new GeoLine(new Point(point3.X - Data.PropertyC * oriententation, point3.Y), new Point(point3.X - Data.PropertyC * oriententation, point3.Y + 1000)));

                    if (intersection != null)
                    {
                        distance = Math.Abs(intersection.Point1.Y - point3.Y);
                        distance = Math.Round(Math.Sqrt(distanceC * distanceC + distance * distance), 3);
                        if (cs_net_lib.Compare.LT(Data.PropertyC, 0))
                        {
                            distance = distance*-1;
                        }
                    }
                }
            }
            if (Data.MarkMainType == MarkMainType.LineWithAngles)
            {
                if (cs_net_lib.Compare.NZ(Data.PropertyA1) || cs_net_lib.Compare.NZ(Data.PropertyA2))
                {
                    // perpendLine2 is line2's direction turned 90° clockwise; it is returned so
                    // SetEndingLineDistanceContinue can use the same offset.
                    perpendLine2 = new Vector(vectorLine2.Y, -vectorLine2.X, 0);
                    // A line from line2's start along line1's direction is intersected with line2
                    // shifted C across itself; the distance is measured from that hit back to
                    // line2's start.
                    var inter1 = Intersection.LineToLine(new GeoLine(line2.StartPoint, vectorLine1 * oriententation),
                                                               new GeoLine(
                                                                   line2.StartPoint -
                                                                   (Vector)(Data.PropertyC*oriententation*
                                                                            perpendLine2),
                                                                   line2.EndPoint -
                                                                   (Vector)(Data.PropertyC*oriententation*
                                                                            perpendLine2)));
                    if (inter1 != null)
                    {
                        distance = Distance.PointToPoint(inter1.Point1, line2.StartPoint);
                        if (cs_net_lib.Compare.LT(Data.PropertyC, 0))
                        {
                            distance = distance*-1;
                        }
                    }
                }
            }
        }


        private void SetEndingLineDistances(Point point2, ref double distance, out double distanceP1P3)
        {
            // The default offset is |C|; each mark type below may replace it, and distance is left
            // as passed in unless a branch sets it.
            distanceP1P3 = System.Math.Abs(Data.PropertyC);

            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
            {
                SetEndingLineDistancesMarkType2(point2, ref distance, ref distanceP1P3);
            }
            else if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                // True for every sub-type except Automatic and DefinedByEProperty.
                bool propertyUsage = Data.MarkSubType != MarkSubType.Automatic && Data.MarkSubType != MarkSubType.DefinedByEProperty;

                // Lines ending at the same X count as parallel to Y. Once set, the flag is never
                // cleared here, and it keeps this branch active for property-driven sub-types even
                // after the ends no longer match.
                if (cs_net_lib.Compare.EQ(line1.EndPoint.X, line2.EndPoint.X) || parallelLinesY && propertyUsage != false)
                {
                    parallelLinesY = true;
                    distanceP1P3 = Math.Round(Math.Abs(line1.StartPoint.Y - line2.StartPoint.Y), 3);
                    //special checking because of rounding, if not made here, mark points might look 'wrongly'
                    if (CompareThreePoints(maxIntersect, minIntersect, point2, false) != null || propertyUsage)
                    {
                        // The rounded start gap is replaced by point2's own Y gap to line2 when
                        // CompareThreePoints finds a match or a property-driven sub-type is in
                        // use.
                        distanceP1P3 = Math.Abs(point2.Y - line2.StartPoint.Y);
                    }
                    // Coinciding starts or the Automatic sub-type use the start gap as the
                    // distance; otherwise it is point2's Y gap to line2's start.
                    if (Point.AreEqual(line1.StartPoint, line2.StartPoint) || Data.MarkSubType == MarkSubType.Automatic) 
                    {
                        distance = distanceP1P3;
                    }
                    else
                    {
                        distance = Math.Abs(line2.StartPoint.Y - point2.Y);
                    }
                }
            }
            else if (Data.MarkMainType == MarkMainType.PerpendicularLine)
            {
                // Perpendicular lines measure from line2's start to the maximum intersection, but
                // only when neither parallel flag is set.
                if (!(parallelLinesX || parallelLinesY))
                {
                    distance = Distance.PointToPoint(line2.StartPoint, maxIntersect);
                    distanceP1P3 = distance;
                }
            }
            else if (Data.MarkMainType == MarkMainType.ParallelAndPerpendicular)
            {
                distanceP1P3 = 0;
                // This type uses half of lineB's length only when B is positive; otherwise the
                // offset stays 0 and distance is unchanged.
                if (cs_net_lib.Compare.GT(Data.PropertyB, 0))
                {
                    distanceP1P3 = Distance.PointToPoint(lineB.StartPoint, lineB.EndPoint)/2;
                    distance = Data.PropertyB;
                }
            }
        }

        private void SetEndingLineDistancesMarkType2(Point point2, ref double distance, ref double distanceP1P3)
        {
            // X-axis counterpart of the Y case: matching end Y values set parallelLinesX, which
            // then stays in effect only for the DefinedByVPropertyOrEProperty sub-type.
            if (cs_net_lib.Compare.EQ(line1.EndPoint.Y, line2.EndPoint.Y) || parallelLinesX && Data.MarkSubType == MarkSubType.DefinedByVPropertyOrEProperty)
            {
                parallelLinesX = true;
                distanceP1P3 = Math.Abs(line1.EndPoint.X - line2.StartPoint.X);
                if (Point.AreEqual(line1.StartPoint, line2.StartPoint) || Data.MarkSubType == MarkSubType.Automatic)
                {
                    distance = distanceP1P3;
                }
                else
                {
                    distance = Math.Abs(line2.StartPoint.X - point2.X);
                }
            }
        }

        private Line SetEndingLineForNotParallelLines(Point point2, Point point3, List<Vector> vectorList,
                                                      double mainDistance, int orientationOrigin, out Line line4, out Line line5)
        {
            double distanceC = Data.PropertyC;
            double extraLength = Data.PropertyB1 + Data.PropertyB2;
            Line line3 = null;
            line4 = null;
            line5 = null;

            double distance = mainDistance;
            int oriententation = orientationOrigin;
            var vectorLine1 = vectorList[0];
            var vectorLine2 = vectorList[1];
            // Three layouts follow. Perpendicular or Automatic-parallel lines get a two-part
            // ending line; parallel-and-perpendicular lines with a lineB get a bent leader; every
            // other case is passed to the distance helpers.
            if (Data.MarkMainType == MarkMainType.PerpendicularLine || ((parallelLinesX || parallelLinesY) && Data.MarkSubType == MarkSubType.Automatic))
            {
                // The unit direction from line2's start to point2 is the side the line is shifted
                // to.
                var right = new Vector(point2-line2.StartPoint);
                right.Normalize();
                // If point2 coincides with line2's start, the direction is zero and a fallback
                // axis is used; when both flags are set, the X axis is assigned last and wins.
                if (cs_net_lib.Compare.ZR(right.X) && cs_net_lib.Compare.ZR(right.Y) && cs_net_lib.Compare.ZR(right.Z))
                {
                    if (parallelLinesX)
                    {
                        right = new Vector(0, 1, 0);
                    }
                    if (parallelLinesY)
                    {
                        right = new Vector(1, 0, 0);
                    }
                }

                // Example with line1 direction (1,0,0), right (0,1,0), line2 start (0,0), B1 = 5,
                // B2 = 10 and C = 20: line1 starts at (15,0), point4 is (5,20) and line2 starts at
                // (0,20), so line4 is 5 long, equal to B1.
                line1.StartPoint = line2.StartPoint + vectorLine1*extraLength;
                var point4 = new Point(line1.StartPoint + right*distanceC - vectorLine1*Data.PropertyB2);
                line2.StartPoint = new Point(line2.StartPoint + right*distanceC);
                line2.EndPoint = new Point(line2.EndPoint + right * distanceC);

                line3 = new Line(view, line1.StartPoint, point4);
                line4 = new Line(view, point4, line2.StartPoint);
                // line3 becomes the symbol line read by SetAndDrawSymbols; in this branch line5
                // stays null and none of the lines are inserted here.
                lineA = line3;
            }
            else if (Data.MarkMainType == MarkMainType.ParallelAndPerpendicular && lineB != null)
            {
                var right = new Vector(lineB.EndPoint - lineB.StartPoint);
                right.Normalize();
                // point4 is C back from lineB's end toward its start.
                var point4 = new Point(lineB.EndPoint - right * distanceC);

                line3 = new Line(view, lineB.StartPoint, point4);
                lineA = line3;
                // line3 is added to LineList only when IsLineInList does not already find it.
                if (!IsLineInList(line3))
                {
                    LineList.Add(new GeoLine(line3.StartPoint, line3.EndPoint));
                }
                line5 = new Line(view, point4, point4 + vectorLine2 * (distance - extraLength));
                // The leader is inserted only if it has length and its line-type index is not 7.
                if (!cs_net_lib.Geo.CompareTwoPoints3D(line5.StartPoint, line5.EndPoint))
                {
                    line5.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                    line5.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    if (Data.LineTypeLeader != 7)
                    {
                        line5.Insert();
                    }
                }
                // line4 joins the leader's end to a point B1 short of point2, and line2's start is
                // moved to that same point so the pieces connect.
                line4 = new Line(view, line5.EndPoint, point2 - vectorLine2*Data.PropertyB1);

                line2.StartPoint = new Point(point2 - vectorLine2*Data.PropertyB1);
            }
            else
            {
                // distanceVar starts at C and orientation at the caller's value;
                // SetEndingLineDistanceLine1 may overwrite both before
                // SetEndingLineDistanceContinue uses them.
                var distanceVar = Data.PropertyC;
                Vector perpendLine2 = null;
                line4 = null;
                SetEndingLineDistanceLine1(point2, point3, vectorLine1, vectorLine2,
                                           ref distanceVar, ref oriententation, out perpendLine2);
                List<Line> helpLineList;

                line3 = SetEndingLineDistanceContinue(point2, vectorList, distance, distanceVar, oriententation, perpendLine2, out helpLineList);
                // helpLineList always has two entries: index 0 is the help line to point2 and
                // index 1 is the leader, and either may be null.
                line4 = helpLineList[0];
                line5 = helpLineList[1];
            }

            // Returns the main ending line, which the last branch leaves null when the distance
            // does not exceed B1 + B2.
            return line3;
        }
        #endregion
    }
}
